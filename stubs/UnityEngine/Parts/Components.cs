// Stand-in for UnityEngine (Unity engine): components that hold values and draw nothing (Renderer, Camera, Canvas, AudioSource, ParticleSystem...).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		Material m_material;
		public Material material { get { return m_material ??= new Material(); } set { m_material = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public RenderTexture targetTexture;
		// "MainCamera" タグのカメラ: タグを付けるものは無いので、いつも null
		public static Camera main { get { return null; } }
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
	}

	// レイヤー名 -> 番号: 組み込みの名前のほかは、初めて聞かれた順に 8 番から割り当てる
	public struct LayerMask
	{
		static readonly Dictionary<string, int> s_layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
		static int s_next = 8;
		/// <summary>
		/// Unity returns -1 for a name not defined in the project; here -1 comes only after layers
		/// 8 to 31 are used up.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			int n;
			if (!s_layers.TryGetValue(layerName, out n))
			{
				if (s_next > 31) return -1;
				s_layers[layerName] = n = s_next++;
			}
			return n;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool m_playing;
		float m_start, m_offset;

		// 再生位置 (秒): Play からのゲーム時間
		public float time
		{
			// Unlike Unity, the position does not wrap around the clip length when loop is set.
			get { return m_playing ? m_offset + (Time.time - m_start) : m_offset; }
			set { m_offset = value; m_start = Time.time; }
		}
		public bool isPlaying
		{
			get { return m_playing && clip != null && (loop || time < clip.length); }
		}
		public void Play() { m_playing = clip != null; m_start = Time.time; }
		public void Stop() { m_playing = false; m_offset = 0f; }
	}

	// 再生 (playOnAwake なら初めて様子を聞かれた時から) して1秒のゲーム時間で終わる
	public class ParticleSystem : Component
	{
		public struct MinMaxGradient
		{
			public Color color;
			public MinMaxGradient(Color color) { this.color = color; }
			public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
		}

		// Unity と同じく、コピーしてもパーティクル本体の値を書き換える
		public struct MainModule
		{
			readonly ParticleSystem m_ps;
			internal MainModule(ParticleSystem ps) { m_ps = ps; }
			public MinMaxGradient startColor { get { return m_ps.m_startColor; } set { m_ps.m_startColor = value; } }
			public bool playOnAwake { get { return m_ps.m_playOnAwake; } set { m_ps.m_playOnAwake = value; } }
		}

		public struct EmissionModule
		{
			readonly ParticleSystem m_ps;
			internal EmissionModule(ParticleSystem ps) { m_ps = ps; }
			public bool enabled { get { return m_ps.m_emission; } set { m_ps.m_emission = value; } }
		}

		const float Duration = 1f;
		MinMaxGradient m_startColor = Color.white;
		bool m_playOnAwake = true, m_emission = true;
		float m_start = -1f;

		public MainModule main { get { return new MainModule(this); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }
		public void Play() { m_start = Time.time; }
		public bool IsAlive()
		{
			if (m_start < 0f && m_playOnAwake) m_start = Time.time;
			return m_start >= 0f && m_emission && Time.time - m_start < Duration;
		}
	}

	// 3D テキスト: 文字列を持つだけ
	public class TextMesh : Component
	{
		public string text = "";
	}
}
