// Stand-in for UnityEngine (Unity engine): Animator that remembers its parameters and the state it was told to play, and calls its clip's animation events.
using System.Collections.Generic;

namespace UnityEngine
{
	// 状態の長さはゲーム時間で1秒: Play/SetTrigger から1秒で normalizedTime が 1 に達し、
	// その状態は終わったものとして IsName が偽になる (Exit へ抜けたのと同じ)。
	// 何も再生していない最初の状態は、初めて様子を聞かれた時から数える。
	public struct AnimatorStateInfo
	{
		/// <summary>
		/// Keeps only the last played state and its start time, timing each state as one second of
		/// game time, and fires clip events from a per-frame pass over live animators.
		/// </summary>
		readonly string m_name;
		readonly float m_time;
		internal AnimatorStateInfo(string name, float time) { m_name = name; m_time = time; }
		public float normalizedTime { get { return m_time; } }
		public bool IsName(string name)
		{
			if (m_name == null || m_time >= 1f) return false;
			return name == m_name || name == "Base Layer." + m_name;
		}
	}

	// アニメーションクリップに置くイベント (その秒数で同じオブジェクトのスクリプトのメソッドを呼ぶ)
	[System.Serializable]
	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public string state;	// そのクリップの状態 (無ければ最初の状態)
	}

	public class Animator : Behaviour
	{
		// クリップのイベントはプレハブの Animator に "events": [{"time":0.5,"functionName":"OnEffect"}] と書く。
		// 動き出した (最初に有効なフレームの) 時から数え、"state" のあるものはその状態を Play/SetTrigger するたびにその時から数え、
		// その秒数を過ぎたフレームで一度ずつ呼ぶ (別の状態へ移ったら呼ばない)
		public AnimationEvent[] events;
		static readonly List<Animator> s_all = new List<Animator>();
		float m_eventStart = -1f;
		readonly HashSet<AnimationEvent> m_fired = new HashSet<AnimationEvent>();
		public Animator() { s_all.Add(this); }

		internal static void RunEvents()
		{
			// アセットのプレハブ (シーンに無い) とイベントの無いものは見ない。複製はシーンに入ってから数える
			s_all.RemoveAll(a => a.m_destroyed || a.m_gameObject == null || !a.m_gameObject.m_live || a.events == null || a.events.Length == 0);
			foreach (Animator a in s_all.ToArray())
			{
				if (!a.isActiveAndEnabled) continue;
				if (a.m_eventStart < 0f) a.m_eventStart = Time.time;
				foreach (AnimationEvent e in a.events)
				{
					float start = string.IsNullOrEmpty(e.state) ? a.m_eventStart : e.state == a.m_state ? a.m_stateStart : -1f;
					if (a.m_destroyed || start < 0f || Time.time - start < e.time || !a.m_fired.Add(e)) continue;
					foreach (MonoBehaviour mb in a.m_gameObject.GetComponents<MonoBehaviour>()) EngineHost.Call(mb, e.functionName);
				}
			}
		}

		static readonly Dictionary<int, string> s_hashNames = new Dictionary<int, string>();
		readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
		string m_state;
		float m_stateStart = -1f;

		public static int StringToHash(string name)
		{
			int h = name.GetHashCode();
			s_hashNames[h] = name;
			return h;
		}

		public void Play(string stateName)
		{
			int dot = stateName.LastIndexOf('.');
			m_state = dot >= 0 ? stateName.Substring(dot + 1) : stateName;
			m_stateStart = Time.time;
			m_fired.RemoveWhere(e => e.state == m_state);
		}

		// トリガーはすぐ消費され、同名の状態へ遷移したものとみなす
		public void SetTrigger(string name) { Play(name); }
		public void SetTrigger(int id) { SetTrigger(s_hashNames[id]); }
		public void SetBool(string name, bool value) { m_bools[name] = value; }
		public bool GetBool(string name) { bool v; return m_bools.TryGetValue(name, out v) && v; }
		/// <summary>
		/// Always false, whereas Unity reports true while a transition blends.
		/// </summary>
		public bool IsInTransition(int layerIndex) { return false; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (m_stateStart < 0f) m_stateStart = Time.time;
			return new AnimatorStateInfo(m_state, Time.time - m_stateStart);
		}
	}
}
