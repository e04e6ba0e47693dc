// Stand-in for the Unity engine's player loop: the registry of live objects, script lifecycle, coroutines, destroys and scene loads, driven frame by frame by the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// Player.Run turns seconds into frames of this length, so 30 frames make one second of
		/// game time, while frames in a Unity player follow real elapsed time.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		public static Func<string, bool> SceneBuilder;
		public static readonly List<string> GuiPresses = new List<string>();
		public static readonly List<string> GuiButtonsDrawn = new List<string>();
		public static readonly List<string> GuiLabelsDrawn = new List<string>();

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> s_destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
		static bool s_loading;
		static string s_pendingScene;
		internal static string s_sceneName = "";

		public static IEnumerable<GameObject> SceneObjects { get { return LiveObjects(); } }
		internal static List<GameObject> LiveObjects() { return s_objects.FindAll(g => !g.m_destroyed); }
		// Find 系から見えるか: 読み込み中のシーンの間は、残る (DontDestroyOnLoad の) ものだけ
		internal static bool Visible(GameObject go) { return !go.m_loading && go.activeInHierarchy && (!s_loading || go.m_transform.root.gameObject.m_dontDestroy); }

		// シーンの中の参照用: 読み込み中・非アクティブも含めて、新しいものから名前 (または "root/a/b") で探す
		internal static GameObject FindAny(string path)
		{
			int slash = path.IndexOf('/');
			for (int i = s_objects.Count - 1; i >= 0; i--)
			{
				GameObject go = s_objects[i];
				if (go.m_destroyed) continue;
				if (slash < 0) { if (go.name == path) return go; continue; }
				if (go.m_transform.m_parent != null || go.name != path.Substring(0, slash)) continue;
				Transform t = go.m_transform.Find(path.Substring(slash + 1));
				if (t != null) return t.gameObject;
			}
			return null;
		}

		public static void SetMouse(Vector3 pos, bool down) { Input.s_mousePosition = pos; Input.s_wantMouse = down; }
		public static void SetKey(KeyCode k, bool down) { if (down) Input.s_wantKeys.Add(k); else Input.s_wantKeys.Remove(k); }

		// ---- 1 フレーム ----
		public static void Frame()
		{
			// Each frame runs Start, Update, coroutines, animation events, OnGUI, end-of-frame
			// coroutines and destroys, in that order. LateUpdate and FixedUpdate, which Unity
			// calls every frame, are never called here. OnGUI runs once per frame instead of once
			// per GUI event as in Unity.
			Time.BeginFrame();
			Input.BeginFrame();
			RunStarts();
			foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (Updatable(mb)) Call(mb, "Update");
			RunCoroutines(false);
			Animator.RunEvents();
			GuiButtonsDrawn.Clear();
			GuiLabelsDrawn.Clear();
			foreach (MonoBehaviour mb in s_behaviours.ToArray()) if (mb.m_awoken && !mb.m_destroyed && mb.isActiveAndEnabled) Call(mb, "OnGUI");
			// A press queued by the gui command stays pending across frames until some OnGUI draws
			// a button with that exact label. Unity keeps no such queue, and a click there with no
			// button under it is simply lost.
			GuiPresses.RemoveAll(p => GuiButtonsDrawn.Contains(p));
			RunCoroutines(true);
			RunDestroys();
			if (s_pendingScene == null) return;
			LoadScene();
			RunDestroys();   // Awake で Destroy されたものは Start まで残らない
		}

		// すべて破棄して時間を 0 に戻す (テスト用)
		public static void Reset()
		{
			foreach (GameObject go in LiveObjects()) if (go.m_transform.m_parent == null) DestroyNow(go);
			s_objects.Clear(); s_behaviours.Clear(); s_coroutines.Clear(); s_destroys.Clear();
			s_pendingScene = null; s_sceneName = ""; s_loading = false;
			GuiPresses.Clear(); GuiButtonsDrawn.Clear(); GuiLabelsDrawn.Clear();
			Time.Reset(); Input.Reset(); Resources.ClearCache();
		}

		static bool Updatable(MonoBehaviour mb) { return mb.m_started && !mb.m_destroyed && mb.isActiveAndEnabled && !mb.m_gameObject.m_loading; }

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in s_behaviours.ToArray())
				{
					if (mb.m_started || !mb.m_awoken || mb.m_destroyed || !mb.isActiveAndEnabled || mb.m_gameObject.m_loading) continue;
					mb.m_started = any = true;
					if (Call(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
				}
				if (!any) break;
			}
		}

		// ---- スクリプトのメソッド呼び出し (private も。型ごとにキャッシュ) ----
		static MethodInfo Lookup(Type type, string name)
		{
			if (s_methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return s_methods[(type, name)] = m;
		}

		internal static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Lookup(mb.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null); }
			catch (Exception e) { Report(e); return null; }
		}

		// Unity と同じく、スクリプトの例外はエラーとして出してループを続ける
		internal static void Report(Exception e)
		{
			string top = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Debug.Write(LogType.Exception, e.GetType().Name + ": " + e.Message + (top.Length > 0 ? " (" + top + ")" : ""), e.StackTrace ?? "", true);
		}

		// ---- 登録と有効化 ----
		internal static void Register(GameObject go)
		{
			go.m_live = true;
			go.m_loading = s_loading;
			s_objects.Add(go);
			foreach (Component c in go.m_components) if (c is MonoBehaviour mb) s_behaviours.Add(mb);
		}

		// 複製・読み込みした木をシーンに入れる: 全部登録してから Awake/OnEnable
		internal static void GoLive(GameObject root)
		{
			RegisterTree(root);
			if (root.activeInHierarchy) Activate(root);
		}
		static void RegisterTree(GameObject go)
		{
			Register(go);
			foreach (Transform child in go.m_transform.m_children) RegisterTree(child.gameObject);
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			s_behaviours.Add(mb);
			if (!s_loading && c.m_gameObject.activeInHierarchy) Enable(mb);
		}

		static void Enable(MonoBehaviour mb)
		{
			GameObject go = mb.m_gameObject;
			if (!mb.m_awoken) { mb.m_awoken = true; Call(mb, "Awake"); }
			if (mb.m_enabled && !mb.m_onEnabled && !mb.m_destroyed && go.activeInHierarchy) { mb.m_onEnabled = true; Call(mb, "OnEnable"); }
		}

		static void Activate(GameObject go)
		{
			if (s_loading || !go.m_live || go.m_destroyed) return;
			go.m_loading = false;
			foreach (Component c in go.m_components.ToArray())
			{
				if (!go.activeInHierarchy) return;
				if (c is MonoBehaviour mb && !mb.m_destroyed) Enable(mb);
			}
			foreach (Transform child in go.m_transform.m_children.ToArray())
				if (child.gameObject.m_activeSelf && go.activeInHierarchy) Activate(child.gameObject);
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				if (!(c is MonoBehaviour mb)) continue;
				mb.StopAllCoroutines();
				if (mb.m_onEnabled) { mb.m_onEnabled = false; Call(mb, "OnDisable"); }
			}
			foreach (Transform child in go.m_transform.m_children.ToArray())
				if (child.gameObject.m_activeSelf) Deactivate(child.gameObject);
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (!go.m_live || go.m_destroyed) return;
			bool now = go.activeInHierarchy;
			if (!was && now) Activate(go);
			else if (was && !now) Deactivate(go);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (!mb.m_gameObject.m_live || !mb.m_awoken || !mb.m_gameObject.activeInHierarchy) return;
			if (mb.m_enabled && !mb.m_onEnabled) { mb.m_onEnabled = true; Call(mb, "OnEnable"); }
			else if (!mb.m_enabled && mb.m_onEnabled) { mb.m_onEnabled = false; Call(mb, "OnDisable"); }
		}

		// ---- 破棄 ----
		internal static void QueueDestroy(Object obj, float t)
		{
			s_destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_time + t));
		}

		static void RunDestroys()
		{
			foreach (var d in s_destroys.ToArray())
			{
				if (d.Value > Time.s_time + 1e-6) continue;
				s_destroys.Remove(d);
				DestroyNow(d.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed) return;
			if (obj is GameObject go)
			{
				if (go.m_live && go.activeInHierarchy) Deactivate(go);
				DestroyTree(go);
				go.m_transform.m_parent?.m_children.Remove(go.m_transform);
				go.m_transform.m_parent = null;
			}
			else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead. Destroying the transform component is not allowed.");
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb) FinishBehaviour(mb, true);
				c.m_destroyed = true;
				c.m_gameObject?.m_components.Remove(c);
			}
			else obj.m_destroyed = true;
		}

		static void FinishBehaviour(MonoBehaviour mb, bool disable)
		{
			mb.StopAllCoroutines();
			if (disable && mb.m_onEnabled) { mb.m_onEnabled = false; Call(mb, "OnDisable"); }
			if (mb.m_awoken && !mb.m_destroyed) Call(mb, "OnDestroy");
			s_behaviours.Remove(mb);
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
				if (c is MonoBehaviour mb) FinishBehaviour(mb, false);
			foreach (Transform child in go.m_transform.m_children.ToArray()) DestroyTree(child.gameObject);
			foreach (Component c in go.m_components) c.m_destroyed = true;
			go.m_destroyed = true;
			s_objects.Remove(go);
		}

		// ---- コルーチン ----
		internal static void StartCoroutine(Coroutine c)
		{
			s_coroutines.Add(c);
			Step(c);
		}

		// 終わったコルーチンを待っていたものは同じフレームで再開する
		static void Finish(Coroutine c)
		{
			c.Finish();
			foreach (Coroutine w in s_coroutines.ToArray()) if (!w.m_done && w.m_wait == c) Step(w);
		}

		static void Step(Coroutine c)
		{
			while (!c.m_done)
			{
				IEnumerator top = c.m_stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Report(e); Finish(c); return; }
				if (c.m_done) return;
				if (!moved)
				{
					c.m_stack.Pop();
					if (c.m_stack.Count == 0) { Finish(c); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { c.m_stack.Push(nested); continue; }
				c.m_wait = y;
				c.m_waitFrame = Time.frameCount;
				if (y is WaitForSeconds w) c.m_resumeAt = Time.s_time + w.m_seconds;
				return;
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object w = c.m_wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return c.m_waitFrame < Time.frameCount && Time.s_time + 1e-6 >= c.m_resumeAt;
			if (w is Coroutine other) return other.m_done;
			return c.m_waitFrame < Time.frameCount;	// null や CustomYieldInstruction (入れ子の IEnumerator として keepWaiting を見る): 次のフレーム
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_coroutines.ToArray()) if (!c.m_done && Ready(c, endOfFrame)) Step(c);
			s_coroutines.RemoveAll(c => c.m_done);
		}

		// ---- シーン ----
		internal static void RequestScene(string name) { s_pendingScene = name; }

		// 新しいシーンを組み立て (Awake は保留)、組めたら DontDestroyOnLoad 以外の古いルートを破棄して Awake/OnEnable
		static void LoadScene()
		{
			string name = s_pendingScene;
			s_pendingScene = null;
			bool ok;
			s_loading = true;
			try { ok = SceneBuilder != null && SceneBuilder(name); }
			catch (Exception e) { Report(e); ok = false; }
			finally { s_loading = false; }
			List<GameObject> fresh = s_objects.FindAll(g => g.m_loading);
			if (!ok)
			{
				foreach (GameObject go in fresh) { go.m_destroyed = true; s_objects.Remove(go); foreach (Component c in go.m_components) { c.m_destroyed = true; if (c is MonoBehaviour mb) s_behaviours.Remove(mb); } }
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			var keep = new HashSet<GameObject>(fresh);
			foreach (GameObject go in LiveObjects())
				if (go.m_transform.m_parent == null && !go.m_dontDestroy && !keep.Contains(go)) DestroyNow(go);
			s_sceneName = name;
			foreach (GameObject go in fresh)
				if (!go.m_destroyed && go.activeInHierarchy) Activate(go);
			foreach (GameObject go in fresh) go.m_loading = false;
		}
	}
}
