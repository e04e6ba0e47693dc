// Stand-in for UnityEngine.Events (Unity engine): UnityEvent / UnityAction that really call their listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> m_calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { m_calls.Add(call); }
		/// <summary>
		/// Unlike Unity, there is no RemoveListener; only clearing all removes a listener.
		/// </summary>
		public void RemoveAllListeners() { m_calls.Clear(); }
		public void Invoke() { InvokePersistent(); foreach (UnityAction call in m_calls.ToArray()) call(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> m_calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { m_calls.Add(call); }
		public void Invoke(T0 arg0) { InvokePersistent(arg0); foreach (UnityAction<T0> call in m_calls.ToArray()) call(arg0); }
	}
}
