// Stand-in for the Unity engine's serializer: builds object trees from the prefab JSON format, clones trees for Instantiate (serialized fields, references remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Builds GameObject trees from prefab JSON and clones trees for Instantiate, in place of the
	/// engine's own serializer. Build creates every node and component first while collecting their
	/// field specs, and only then assigns the fields, so path references can resolve anywhere in
	/// the finished tree. Clone likewise creates all copies before it copies serialized fields
	/// through a map that redirects references inside the tree to their copies.
	/// </summary>
	public static class PrefabLoader
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
		static readonly Assembly s_engine = typeof(Object).Assembly;

		// ---- JSON から木を作る ----
		// live = シーンのオブジェクト (Awake/OnEnable まで)、false = アセットのプレハブ
		public static GameObject Build(JsonElement spec, Transform parent, bool live) { return Build(spec, parent, live, null, null); }

		static bool s_buildLive;   // 組み立て中の木がシーンのものなら、木の外 (同じシーンの他のルート) も参照できる

		internal static GameObject Build(JsonElement spec, Transform parent, bool live, string rootName, Action<GameObject> built)
		{
			bool outer = s_buildLive;
			s_buildLive = live;
			try { return BuildTree(spec, parent, live, rootName, built); }
			finally { s_buildLive = outer; }
		}

		static GameObject BuildTree(JsonElement spec, Transform parent, bool live, string rootName, Action<GameObject> built)
		{
			var fills = new List<(Object target, JsonElement fields)>();
			GameObject root = BuildNode(spec, fills);
			if (rootName != null) root.name = rootName;
			if (parent != null) root.transform.SetParent(parent, false);
			built?.Invoke(root);
			foreach (var f in fills)
			{
				foreach (JsonProperty p in f.fields.EnumerateObject()) SetMember(f.target, p.Name, p.Value, root);
				if (!IsEngine(f.target.GetType())) FillDefaults(f.target, 0);
			}
			if (live) EngineHost.GoLive(root);
			return root;
		}

		static GameObject BuildNode(JsonElement spec, List<(Object, JsonElement)> fills)
		{
			JsonElement comps = Get(spec, "components");
			bool rect = comps.ValueKind == JsonValueKind.Array && comps.EnumerateArray().Any(c => Str(Get(c, "type")) == "RectTransform");
			var go = new GameObject(Str(Get(spec, "name")) ?? "GameObject", false, rect);
			if (Get(spec, "active").ValueKind == JsonValueKind.False) go.m_activeSelf = false;
			if (Get(spec, "layer").ValueKind == JsonValueKind.Number) go.layer = Get(spec, "layer").GetInt32();
			if (comps.ValueKind == JsonValueKind.Array)
				foreach (JsonElement c in comps.EnumerateArray())
				{
					string typeName = Str(Get(c, "type"));
					Component comp;
					if (typeName == "Transform" || typeName == "RectTransform") comp = go.transform;
					else
					{
						Type t = FindType(typeName);
						if (t == null) { Debug.LogWarning("The referenced script (" + typeName + ") on this Behaviour (Game Object '" + go.name + "') is missing!"); continue; }
						comp = NewComponent(t);
						go.Attach(comp);
					}
					if (Get(c, "enabled").ValueKind == JsonValueKind.False && comp is Behaviour b) b.m_enabled = false;
					JsonElement fields = Get(c, "fields");
					if (fields.ValueKind == JsonValueKind.Object) fills.Add((comp, fields));
				}
			JsonElement children = Get(spec, "children");
			if (children.ValueKind == JsonValueKind.Array)
				foreach (JsonElement c in children.EnumerateArray())
				{
					GameObject child = BuildNode(c, fills);
					child.m_transform.m_parent = go.m_transform;
					go.m_transform.m_children.Add(child.m_transform);
				}
			return go;
		}

		static JsonElement Get(JsonElement e, string name) { return e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out JsonElement v) ? v : default(JsonElement); }
		static string Str(JsonElement e) { return e.ValueKind == JsonValueKind.String ? e.GetString() : null; }

		internal static Type FindType(string name)
		{
			if (s_types.TryGetValue(name, out Type t)) return t;
			try { Assembly.Load("Assembly-CSharp"); } catch (Exception) { }
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name);
				if (t == null) try { t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x)); } catch (ReflectionTypeLoadException) { }
				if (t != null) break;
			}
			return s_types[name] = t;
		}

		internal static Component NewComponent(Type t) { return (Component)Activator.CreateInstance(t, true); }

		static bool IsEngine(Type t) { return t.Assembly == s_engine; }

		// フィールド (private の [SerializeField] も、継承も) か、無ければ書けるプロパティに入れる
		internal static void SetMember(object target, string name, JsonElement v, GameObject root)
		{
			for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Fields);
				if (f != null) { f.SetValue(target, Value(f.FieldType, v, root)); return; }
				PropertyInfo p = t.GetProperty(name, Fields);
				// When no field matches, this falls back to a writable property; Unity's
				// serializer never does this and fills fields only.
				if (p != null && p.CanWrite) { p.SetValue(target, Value(p.PropertyType, v, root)); return; }
			}
			if (root != null) Debug.LogWarning("Prefab '" + root.name + "': " + target.GetType().Name + " has no field '" + name + "'");
		}

		static object Value(Type type, JsonElement v, GameObject root)
		{
			switch (v.ValueKind)
			{
				case JsonValueKind.Null:
				case JsonValueKind.Undefined: return type.IsValueType ? Activator.CreateInstance(type) : null;
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
			}
			if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString()) : Enum.ToObject(type, v.GetInt64());
			if (type.IsPrimitive) return Convert.ChangeType(v.ValueKind == JsonValueKind.String ? double.Parse(v.GetString(), System.Globalization.CultureInfo.InvariantCulture) : v.GetDouble(), type);
			if (typeof(Object).IsAssignableFrom(type)) return Reference(type, v.GetString(), root);
			if (v.ValueKind == JsonValueKind.Array)
			{
				JsonElement[] items = v.EnumerateArray().ToArray();
				if (type.IsArray)
				{
					Array a = Array.CreateInstance(type.GetElementType(), items.Length);
					for (int i = 0; i < items.Length; i++) a.SetValue(Value(type.GetElementType(), items[i], root), i);
					return a;
				}
				if (IsList(type))
				{
					var list = (IList)Activator.CreateInstance(type);
					foreach (JsonElement item in items) list.Add(Value(type.GetGenericArguments()[0], item, root));
					return list;
				}
				// Vector2/3/4, Quaternion, Color, Rect: 数の並びをフィールドの順に
				object s = type == typeof(Color) ? new Color(0f, 0f, 0f, 1f) : Activator.CreateInstance(type);
				FieldInfo[] fs = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
				for (int i = 0; i < items.Length && i < fs.Length; i++) fs[i].SetValue(s, Convert.ChangeType(items[i].GetDouble(), fs[i].FieldType));
				return s;
			}
			// [Serializable] のクラス/構造体
			object obj = New(type);
			foreach (JsonProperty p in v.EnumerateObject()) SetMember(obj, p.Name, p.Value, root);
			return obj;
		}

		// "a/b" = ルートからのパス ("" = ルート)、"prefab:X" / "res:X" = Resources のアセット、"blank" = 空の代用品
		static Object Reference(Type type, string s, GameObject root)
		{
			if (s == null) return null;
			if (s == "blank") return Resources.Placeholder(type, "blank");
			if (s.StartsWith("res:")) return Resources.Load(s.Substring(4), type);
			GameObject go;
			if (s.StartsWith("prefab:")) go = Resources.Load<GameObject>(s.Substring(7));
			else
			{
				Transform t = root?.transform.Find(s);
				go = t != null ? t.gameObject : s_buildLive ? EngineHost.FindAny(s) : null;
				if (go == null && root != null) Debug.LogWarning("Prefab '" + root.name + "': no object at path '" + s + "'");
			}
			if (go == null || type == typeof(GameObject) || type == typeof(Object)) return go;
			return go.GetComponent(type);
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
		static object New(Type t) { return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t); }

		// ---- Unity のシリアライズ規則 ----
		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && !IsList(t.GetElementType()) && Serializable(t.GetElementType());
			if (IsList(t)) { Type e = t.GetGenericArguments()[0]; return !e.IsArray && !IsList(e) && Serializable(e); }
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsPointer || (t.Namespace ?? "").StartsWith("System")) return false;
			return IsEngine(t) || t.IsSerializable;
		}

		static bool Serialized(FieldInfo f, bool engine)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			if (!engine && !f.IsPublic && !f.CustomAttributes.Any(a => a.AttributeType.Name == "SerializeField")) return false;
			return Serializable(f.FieldType);
		}

		// スクリプトの型からエンジンの基底 (MonoBehaviour など) の手前までのフィールド
		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields)) if (Serialized(f, IsEngine(t))) yield return f;
		}

		// 読み込んだ値: null の文字列・配列・リスト・[Serializable] クラスは空のものになる (Unity と同じ)
		static void FillDefaults(object target, int depth)
		{
			if (depth > 7) return;
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				if (f.FieldType.IsValueType || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
				object v = f.GetValue(target);
				if (v == null)
				{
					if (f.FieldType == typeof(string)) v = "";
					else if (f.FieldType.IsArray) v = Array.CreateInstance(f.FieldType.GetElementType(), 0);
					else v = New(f.FieldType);
					f.SetValue(target, v);
				}
				if (!(v is string) && !(v is IList)) FillDefaults(v, depth + 1);
			}
		}

		// ---- Instantiate: 木を複製し、木の中を指す参照は複製先に付け替える ----
		internal static GameObject Clone(GameObject src, Dictionary<Object, Object> map, Action<Transform> place)
		{
			map = map ?? new Dictionary<Object, Object>();
			var pairs = new List<(Component, Component)>();
			GameObject root = CloneNode(src, map, pairs);
			root.name = src.name + "(Clone)";
			foreach (var (s, d) in pairs)
				foreach (FieldInfo f in SerializedFields(s.GetType())) f.SetValue(d, Copy(f.GetValue(s), f.FieldType, map, 0));
			place?.Invoke(root.transform);
			EngineHost.GoLive(root);
			return root;
		}

		static GameObject CloneNode(GameObject s, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var d = new GameObject(s.name, false, s.transform is RectTransform);
			d.m_activeSelf = s.m_activeSelf;
			d.layer = s.layer;
			Transform st = s.transform, dt = d.transform;
			dt.m_localPosition = st.m_localPosition; dt.m_localRotation = st.m_localRotation; dt.m_localScale = st.m_localScale;
			map[s] = d;
			foreach (Component c in s.m_components)
			{
				if (c.m_destroyed) continue;
				Component n = c is Transform ? dt : NewComponent(c.GetType());
				if (n != dt) d.Attach(n);
				if (c is Behaviour b) ((Behaviour)n).m_enabled = b.m_enabled;
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in st.m_children)
			{
				GameObject dc = CloneNode(child.gameObject, map, pairs);
				dc.m_transform.m_parent = dt;
				dt.m_children.Add(dc.m_transform);
			}
			return d;
		}

		static object Copy(object v, Type type, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return type == typeof(string) || type.IsArray || typeof(Object).IsAssignableFrom(type) || depth > 7 ? null : New(type);
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string) return v;
			if (v is Array a)
			{
				Array r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), t.GetElementType(), map, depth + 1), i);
				return r;
			}
			if (v is IList list)
			{
				var r = (IList)Activator.CreateInstance(t);
				foreach (object item in list) r.Add(Copy(item, t.GetGenericArguments()[0], map, depth + 1));
				return r;
			}
			if (t.IsValueType || depth > 7) return v;
			object c = New(t);
			foreach (FieldInfo f in SerializedFields(t)) f.SetValue(c, Copy(f.GetValue(v), f.FieldType, map, depth + 1));
			return c;
		}

		internal static readonly JsonDocumentOptions Options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
	}
}
