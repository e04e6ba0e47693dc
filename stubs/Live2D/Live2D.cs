// Stand-in for Live2D Cubism 2 SDK (Unity): Live2D, Live2DModelUnity, Live2DMotion. Models keep their values and draw nothing.
using System.Collections.Generic;
using UnityEngine;

namespace live2d
{
	public static class Live2D
	{
		static bool s_init;
		public static void init() { s_init = true; }
		public static void dispose() { s_init = false; }
	}

	public class Live2DModelUnity
	{
		const float kCanvasSize = 1280f;		// the blank .moc holds no canvas: a square default

		readonly Dictionary<string, float> m_params = new Dictionary<string, float>();
		readonly Dictionary<string, float> m_parts = new Dictionary<string, float>();
		readonly Dictionary<int, Texture2D> m_textures = new Dictionary<int, Texture2D>();
		readonly Dictionary<int, Color> m_textureColors = new Dictionary<int, Color>();
		Matrix4x4 m_matrix;
		int m_renderMode, m_layer;

		public static Live2DModelUnity loadModel(byte[] buf) { return new Live2DModelUnity(); }

		public void setRenderMode(int mode) { m_renderMode = mode; }
		public void setLayer(int layer) { m_layer = layer; }
		public void setTexture(int no, Texture2D texture) { m_textures[no] = texture; }
		public void setTextureColor(int no, float r, float g, float b) { m_textureColors[no] = new Color(r, g, b, 1f); }
		public void setMatrix(Matrix4x4 matrix) { m_matrix = matrix; }
		public float getCanvasWidth() { return kCanvasSize; }

		public void setParamFloat(string paramId, float value) { m_params[paramId] = value; }
		public float getParamFloat(string paramId) { float v; return m_params.TryGetValue(paramId, out v) ? v : 0f; }
		public void setPartsOpacity(string partsId, float opacity) { m_parts[partsId] = opacity; }
		public float getPartsOpacity(string partsId) { float v; return m_parts.TryGetValue(partsId, out v) ? v : 1f; }

		public void update() { }
		public void draw() { }		// nothing on screen
	}

	public class Live2DMotion
	{
		public const float kBlankDuration = 1f;	// seconds of Time.time a blank .mtn lasts

		internal float duration = kBlankDuration;
		internal bool loop, loopFadeIn = true;
		internal int fadeOutMsec = 1000;

		public static Live2DMotion loadMotion(byte[] buf) { return new Live2DMotion(); }

		public void setLoop(bool loop) { this.loop = loop; }
		public void setLoopFadeIn(bool loopFadeIn) { this.loopFadeIn = loopFadeIn; }
		public void setFadeOut(int msec) { fadeOutMsec = msec; }
	}
}
