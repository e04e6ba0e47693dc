// Stand-in for UnityEngine (Unity engine): art and data assets as blank placeholders (Sprite, Texture, AudioClip, TextAsset...).
using System.Text;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	// 空のクリップ: 長さ1秒として扱う (AudioSource.isPlaying が終わるように)
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class TextAsset : Object
	{
		string m_text;
		byte[] m_bytes;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_text = text ?? ""; }
		public TextAsset(byte[] bytes) { m_bytes = bytes ?? new byte[0]; }
		public string text { get { return m_text ??= Encoding.UTF8.GetString(m_bytes).TrimStart((char)0xFEFF); } }
		public byte[] bytes { get { return m_bytes ??= Encoding.UTF8.GetBytes(m_text); } }
		public override string ToString() { return text; }
	}

	public static class ScreenCapture
	{
		// 真っ白な1x1のPNGを書き出す (相対パスは persistentDataPath 基準)
		public static void CaptureScreenshot(string filename)
		{
			string path = System.IO.Path.IsPathRooted(filename) ? filename : System.IO.Path.Combine(Application.persistentDataPath, filename);
			System.IO.File.WriteAllBytes(path, System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
		}
	}
}
