// Stand-in for UnityEngine.Events (Unity engine): the calls wired in the Inspector (a scene's or prefab's persistent
// listeners, serialized with the event as m_PersistentCalls), run before the listeners that code added.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public abstract class UnityEventBase
	{
		[SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

		protected void InvokePersistent(params object[] args)
		{
			foreach (PersistentCall call in m_PersistentCalls.ToArray()) call.Invoke(args);
		}
	}

	// 対象 (オブジェクトならそのコンポーネントのどれか) の public メソッドを名前で呼ぶ。
	// 引数はイベントの引数 (動的)、m_ObjectArgument / m_StringArgument があればそれ (オブジェクトならメソッドの引数の型のコンポーネント)
	[Serializable]
	public class PersistentCall
	{
		public Object m_Target;
		public string m_MethodName;
		public Object m_ObjectArgument;
		public string m_StringArgument;

		internal void Invoke(object[] args)
		{
			if (m_Target == null) return;
			Object[] targets = m_Target is GameObject go ? go.GetComponents<Component>() : new Object[] { m_Target };
			foreach (Object target in targets)
				foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
				{
					if (m.Name != m_MethodName) continue;
					ParameterInfo[] ps = m.GetParameters();
					object[] a;
					if (m_ObjectArgument != null && ps.Length == 1) a = new object[] { m_ObjectArgument is GameObject g && typeof(Component).IsAssignableFrom(ps[0].ParameterType) ? g.GetComponent(ps[0].ParameterType) : m_ObjectArgument };
					else if (m_StringArgument != null && ps.Length == 1 && ps[0].ParameterType == typeof(string)) a = new object[] { m_StringArgument };
					else if (ps.Length == 0) a = null;
					else if (ps.Length == args.Length && ps[0].ParameterType.IsInstanceOfType(args[0])) a = args;
					else continue;
					m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, a, null);
					return;
				}
			Debug.LogError("MissingMethodException: " + m_Target.name + "." + m_MethodName);
		}
	}
}
