// Stand-in for UnityEngine (Unity engine): Animator that remembers its parameters and the state it was told to play.
using System.Collections.Generic;

namespace UnityEngine
{
	// 状態の長さはゲーム時間で1秒: Play/SetTrigger から1秒で normalizedTime が 1 に達し、
	// その状態は終わったものとして IsName が偽になる (Exit へ抜けたのと同じ)。
	// 何も再生していない最初の状態は、初めて様子を聞かれた時から数える。
	public struct AnimatorStateInfo
	{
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

	public class Animator : Behaviour
	{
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
		}

		// トリガーはすぐ消費され、同名の状態へ遷移したものとみなす
		public void SetTrigger(string name) { Play(name); }
		public void SetTrigger(int id) { SetTrigger(s_hashNames[id]); }
		public void SetBool(string name, bool value) { m_bools[name] = value; }
		public bool GetBool(string name) { bool v; return m_bools.TryGetValue(name, out v) && v; }
		public bool IsInTransition(int layerIndex) { return false; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (m_stateStart < 0f) m_stateStart = Time.time;
			return new AnimatorStateInfo(m_state, Time.time - m_stateStart);
		}
	}
}
