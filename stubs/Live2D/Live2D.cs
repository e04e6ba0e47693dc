// Stand-in for Live2D Cubism 2 SDK (Unity): Live2D, Live2DModelUnity, Live2DMotion. Models draw nothing.
using UnityEngine;

namespace live2d
{
	public static class Live2D
	{
		public static void init() { }
		public static void dispose() { }
	}

	public class Live2DModelUnity
	{
		const float kCanvasSize = 1280f;		// the blank .moc holds no canvas: a square default

		public static Live2DModelUnity loadModel(byte[] buf) { return new Live2DModelUnity(); }

		public void setRenderMode(int mode) { }
		public void setLayer(int layer) { }
		public void setTexture(int no, Texture2D texture) { }
		public void setTextureColor(int no, float r, float g, float b) { }
		public void setMatrix(Matrix4x4 matrix) { }
		public float getCanvasWidth() { return kCanvasSize; }

		public void setParamFloat(string paramId, float value) { }
		public void setPartsOpacity(string partsId, float opacity) { }

		public void update() { }
		public void draw() { }		// nothing on screen
	}

	public class Live2DMotion
	{
		public const float kBlankDuration = 1f;	// seconds of Time.time a blank .mtn lasts

		internal float duration = kBlankDuration;
		internal bool loop;

		public static Live2DMotion loadMotion(byte[] buf) { return new Live2DMotion(); }

		public void setLoop(bool loop) { this.loop = loop; }
		public void setLoopFadeIn(bool loopFadeIn) { }
		public void setFadeOut(int msec) { }
	}
}
