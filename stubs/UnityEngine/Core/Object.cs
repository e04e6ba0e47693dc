// Stand-in for UnityEngine (Unity engine): Object, the base of everything the engine holds (null when destroyed, Instantiate, Destroy, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class Object
	{
		static int s_nextId;
		internal int m_id = ++s_nextId;
		internal bool m_destroyed;
		internal bool m_asset;
		string m_name = "";

		internal virtual string GetName() { return m_name; }
		internal virtual void SetName(string value) { m_name = value ?? ""; }
		public string name { get { return GetName(); } set { SetName(value); } }

		public override int GetHashCode() { return m_id; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && m_destroyed; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Unity と同じく、破棄済みのオブジェクトは null と等しい
		static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		internal Object CloneAsset() { Object o = (Object)MemberwiseClone(); o.m_id = ++s_nextId; o.m_asset = false; return o; }

		// --- Instantiate ---
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, t => { t.position = position; t.rotation = rotation; }); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }

		// place: 位置と回転を Awake より前に決める
		static Object Clone(Object original, Action<Transform> place)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return PrefabLoader.Clone(go, null, place);
			if (original is Component c)
			{
				var map = new Dictionary<Object, Object>();
				PrefabLoader.Clone(c.gameObject, map, place);
				return map[c];
			}
			Object copy = original.CloneAsset();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		// --- Destroy ---
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			if (obj.m_asset) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
			EngineHost.QueueDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			if (obj.m_asset) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
			EngineHost.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is GameObject g ? g : target is Component c ? c.gameObject : null;
			if (go == null) return;
			if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			go.m_dontDestroy = true;
		}

		// --- Find ---
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		// シーンにある有効な (activeInHierarchy の) オブジェクトだけ
		public static Object[] FindObjectsOfType(Type type)
		{
			var list = new List<Object>();
			foreach (GameObject go in EngineHost.LiveObjects())
			{
				if (!EngineHost.Visible(go)) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) list.Add(c);
			}
			return list.ToArray();
		}
	}
}
