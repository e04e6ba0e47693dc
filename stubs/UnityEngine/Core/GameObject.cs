// Stand-in for UnityEngine (Unity engine): GameObject, a named node holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_live;          // シーンにある (アセットのプレハブではない)
		internal bool m_loading;       // シーン読み込み中で、まだ Awake していない
		internal bool m_dontDestroy;

		/// <summary>
		/// Any int is kept here, whereas Unity only accepts layers 0 to 31 and logs an error for
		/// other values.
		/// </summary>
		public int layer { get; set; }

		public GameObject(string name) : this(name, true, false) { }
		internal GameObject(string name, bool live, bool rectTransform)
		{
			this.name = name;
			Attach(rectTransform ? new RectTransform() : new Transform());
			if (live) EngineHost.Register(this);
		}

		internal void Attach(Component c)
		{
			c.m_gameObject = this;
			if (c is Transform t) { m_transform = t; m_components.Insert(0, t); }
			else m_components.Add(c);
		}

		public Transform transform { get { return m_transform; } }
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get { return m_activeSelf && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			bool was = activeInHierarchy;
			m_activeSelf = value;
			EngineHost.ActiveChanged(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType)) { Debug.LogError("Can't add component '" + componentType.Name + "' to " + name + " because such a component is already added to the game object!"); return null; }
			foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				// Only the first type named by each RequireComponent is added here; Unity also
				// adds the second and third types the attribute can name.
				Type req = ((RequireComponent)a).m_Type0;
				if (req != null && GetComponent(req) == null) AddComponent(req);
			}
			Component c = PrefabLoader.NewComponent(componentType);
			Attach(c);
			if (m_live) EngineHost.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in m_components) if (c is T t && !c.m_destroyed) list.Add(t);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.m_transform.m_children) Collect(child.gameObject, includeInactive, list);
		}

		// 名前 (または "a/b" のパス) で、有効なオブジェクトを探す
		public static GameObject Find(string name)
		{
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			foreach (GameObject go in EngineHost.LiveObjects())
			{
				if (!EngineHost.Visible(go)) continue;
				if (slash < 0) { if (go.name == path && (path == name || go.m_transform.m_parent == null)) return go; continue; }
				if (go.m_transform.m_parent != null || go.name != path.Substring(0, slash)) continue;
				Transform t = go.m_transform.Find(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}
}
