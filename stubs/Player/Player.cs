// Stand-in for the Unity player (the host's part): sets the data paths, starts the game's web server stand-in,
// loads the first scene (Initialize, or a scene / MonoBehaviour class named on the command line), runs frames with
// a fixed deltaTime and takes a player's input from standard input, one command a line (see Help).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WebServerStandIn;

public static class Player
{
	public const string Help = "commands: wait SECONDS | frames N | click OBJECT | gui LABEL | type OBJECT TEXT | select DROPDOWN|SLIDER N | tap OBJECT | tap X Y | drag OBJECT TARGET | key KEYCODE [SECONDS] | screen | tree | scene | quit";

	static JsonDocument s_table;

	// シーン表: シーン名 -> ルートオブジェクト (プレハブと同じ書式)。system はどのシーンにもある常駐オブジェクト (無いときだけ作る)
	static JsonElement Table
	{
		get
		{
			if (s_table == null)
				s_table = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Scenes.json")), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
			return s_table.RootElement;
		}
	}

	public static int Main(string[] args)
	{
		string first = "Initialize";
		bool server = true;
		int port = 8080;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--no-server") server = false;
			else if (args[i] == "--server-only") first = null;
			else if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
			else if (args[i] == "--save" && i + 1 < args.Length) Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", args[++i]);
			else first = args[i];
		}
		GameWebServer sv = null;
		if (port != 8080)
		{
			// 開発サーバーの URL は 8080 固定なので、別のポートは本番アドレスの置き換えで指す
			Environment.SetEnvironmentVariable("WELT_DEVELOP_SERVER", "0");
			Environment.SetEnvironmentVariable("WELT_SERVER_URL", "http://127.0.0.1:" + port + "/WeltAlbum/");
		}
		Environment.SetEnvironmentVariable("WELT_OUTSIDE_URL", "http://127.0.0.1:" + port + "/");	// コードが名指す外のホスト (セッション・ファイル置き場) もこのサーバーへ
		if (server)
		{
			sv = new GameWebServer(port);
			sv.Start();
		}
		if (first == null) Console.WriteLine("web server " + sv?.BaseUrl + " (quit to stop)");	// サーバーだけのプロセス: 再起動をまたいでアカウントを覚えている
		else if (!Boot(first))
		{
			Console.Error.WriteLine("refused: " + first + " lies past the trial lock (cDefine.Trial: the title's Room button shows the Trial Version window)");
			sv?.Stop();
			return 1;
		}
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			if (first == null) continue;
			Console.WriteLine("> " + line);
			Console.Write(Command(line));
		}
		sv?.Stop();
		return 0;
	}

	// 体験版 (cDefine.Trial) ではタイトルのルームボタンが閉じている: その先のシーンからは始められない
	static readonly string[] s_trialLocked = { "Room", "RoomInput", "RoomLobby", "RoomGame", "Home", "Collection", "WorldEntry" };

	// ゲームの開始 (テストからも呼ぶ)。体験版で閉じているシーンなら始めずに false
	public static bool Boot(string first)
	{
		if (cDefine.Trial && s_trialLocked.Contains(first)) return false;
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (Environment.GetEnvironmentVariable("WELT_DEVELOP_SERVER") == null) Environment.SetEnvironmentVariable("WELT_DEVELOP_SERVER", "1");
		System.Reflection.Assembly.Load("Assembly-CSharp");
		EngineHost.SceneBuilder = BuildScene;
		if (first != "Initialize")
		{
			// 途中の画面 (テスト画面など) から始めるときは、前のシーン (ResourceDownload・LoadSequenceData・LoadGameData) が読むデータを読み終えてから
			SceneManager.LoadScene("");	// 常駐オブジェクトだけ
			for (int i = 0; i < 300 && (i == 0 || !ResourceManager.Instance.LoadFinish); i++) EngineHost.Frame();
			ResourceManager.Instance.LoadStartSequenceData();
			ResourceManager.Instance.LoadStartGameData();
			bool user = false;	// タイトルが読むユーザーデータ (名前・ランク): ルームのように体験版のタイトルを通れない画面のため
			SocialSv.Instance.GetUserData(SaveDataSystem.getUniqueCode(), () => user = true);
			for (int i = 0; i < 300 && !user; i++) EngineHost.Frame();
		}
		SceneManager.LoadScene(first);
		EngineHost.Frame();
		return true;
	}

	public static bool BuildScene(string name)
	{
		JsonElement scene;
		List<JsonElement> roots = new List<JsonElement>();
		if (Table.GetProperty("scenes").TryGetProperty(name, out scene)) roots.AddRange(scene.EnumerateArray());
		else if (name != "")
		{
			Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null && typeof(MonoBehaviour).IsAssignableFrom(x));
			if (t == null) return false;
			roots.Add(JsonDocument.Parse("{\"name\":\"" + name + "\",\"components\":[{\"type\":\"" + t.FullName + "\"}]}").RootElement);
		}
		foreach (JsonElement sys in Table.GetProperty("system").EnumerateArray().Select(s => cDefine.Debug && Table.GetProperty("debugSystem").TryGetProperty(s.GetProperty("name").GetString(), out JsonElement d) ? d : s))	// デバッグビルド (エディタ) は debugSystem のものを置く
		{
			Type t = FindType(sys.GetProperty("components")[0].GetProperty("type").GetString());
			if (UnityEngine.Object.FindObjectOfType(t) == null) PrefabLoader.Build(sys, null, true);
		}
		foreach (JsonElement root in roots)
			if (root.TryGetProperty("prefab", out JsonElement pf)) UnityEngine.Object.Instantiate(Resources.Load<GameObject>(pf.GetString())).name = root.GetProperty("name").GetString();	// シーンに置いたプレハブ
			else PrefabLoader.Build(root, null, true);
		return true;
	}

	static Type FindType(string name)
	{
		return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).First(x => x != null);
	}

	/// <summary>
	/// Time moves only in whole frames of EngineHost.FrameTime, not in real time as in a Unity
	/// player. The seconds are rounded to a frame count of at least one, so wait 0.1 runs 3 frames
	/// and wait 0 still runs 1.
	/// </summary>
	public static void Run(float seconds)
	{
		for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / EngineHost.FrameTime)); i < n; i++) EngineHost.Frame();
	}

	static GameObject Find(string name)
	{
		if (name.Contains('/')) return GameObject.Find(name);	// "root/child/..." : 同名のルートが幾つもある時 (対戦の4つのデッキ) は最初に作られたもの
		return EngineHost.SceneObjects.LastOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	// 入力コマンド一つ。結果の文字列を返す
	public static string Command(string line)
	{
		string[] a = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return "";
		GameObject go;
		switch (a[0])
		{
		case "wait": Run(float.Parse(a[1], CultureInfo.InvariantCulture)); return "";
		case "frames": for (int i = int.Parse(a[1]); i > 0; i--) EngineHost.Frame(); return "";
		case "scene": return SceneManager.GetActiveScene().name + "\n";
		case "screen": return Screen(false);
		case "tree": return Screen(true);
		case "gui":
			EngineHost.GuiPresses.Add(line.Trim().Substring(4));
			EngineHost.Frame();
			return "";
		case "click":
			// Unity's EventSystem raycasts a real click from the pointer, but this invokes the
			// named button's onClick directly. A button covered by another element still fires;
			// only the Button component and its interactable state are checked.
			go = Find(line.Trim().Substring(6));
			Button b = go != null ? go.GetComponent<Button>() : null;
			if (b == null) return "no button " + line.Trim().Substring(6) + "\n";
			if (!b.IsInteractable()) return "button " + go.name + " is not interactable\n";
			try { b.onClick.Invoke(); } catch (Exception e) { Debug.LogException(e); }	// EventSystem と同じく、例外はログに出して続ける
			EngineHost.Frame();
			return "";
		case "select":
			go = Find(a[1]);
			Dropdown dd = go != null ? go.GetComponent<Dropdown>() : null;
			Slider sl = go != null ? go.GetComponent<Slider>() : null;
			if ((dd == null && sl == null) || a.Length < 3) return "no dropdown or slider " + a[1] + "\n";
			if (sl != null) sl.value = float.Parse(a[2], CultureInfo.InvariantCulture);
			else dd.value = int.Parse(a[2]);	// onValueChanged を呼ぶ (OptionBridge は保存時に value を読む)
			EngineHost.Frame();
			return "";
		case "type":
			go = Find(a[1]);
			if (go == null) return "no object " + a[1] + "\n";
			foreach (Text t in go.GetComponentsInChildren<Text>()) t.text = a.Length > 2 ? a[2] : "";
			if (go.GetComponent<InputField>() is InputField f) f.onEndEdit.Invoke(f.text = a.Length > 2 ? a[2] : "");	// 入力を終えた (Enter)
			EngineHost.Frame();
			return "";
		case "tap":
			if (a.Length > 2 && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
			{
				Vector3 pos = new Vector3(x, float.Parse(a[2], CultureInfo.InvariantCulture), 0);
				EngineHost.SetMouse(pos, true); EngineHost.Frame();
				EngineHost.SetMouse(pos, false); EngineHost.Frame();
				return "";
			}
			go = Find(a[1]);
			if (go == null) return "no object " + a[1] + "\n";
			// The object's IPointerClickHandlers are called straight away, with no raycast and no
			// pointer down or up events before them. Unity sends the click only to what lies under
			// the pointer after a press and a release.
			PointerEventData pe = new PointerEventData { position = go.transform.position };
			foreach (IPointerClickHandler h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(pe);
			EngineHost.Frame();
			return "";
		case "drag":
			go = Find(a[1]);
			GameObject target = a.Length > 2 ? Find(a[2]) : null;
			if (go == null || target == null) return "no object " + (go == null ? a[1] : a[2]) + "\n";
			// The handlers follow Unity's order (begin drag, drag, drop, end drag). The drop goes
			// straight to the named target, not to whatever a raycast finds under the pointer, and
			// no drag threshold is applied.
			PointerEventData de = new PointerEventData { pointerDrag = go, position = go.transform.position };
			foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(de);
			foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(de);
			EngineHost.Frame();
			de.position = target.transform.position;
			foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(de);
			foreach (IDropHandler h in target.GetComponents<IDropHandler>()) h.OnDrop(de);
			foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(de);
			EngineHost.Frame();
			return "";
		case "key":
			KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), a[1]);
			EngineHost.SetKey(k, true);
			Run(a.Length > 2 ? float.Parse(a[2], CultureInfo.InvariantCulture) : EngineHost.FrameTime);
			EngineHost.SetKey(k, false);
			EngineHost.Frame();
			return "";
		default: return Help + "\n";
		}
	}

	// 画面: 動いているオブジェクトのうち文字やボタンのあるもの (tree なら全部)
	public static string Screen(bool all)
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat(CultureInfo.InvariantCulture, "--- scene {0}, t={1:0.0}s\n", SceneManager.GetActiveScene().name, Time.time);
		foreach (GameObject root in EngineHost.SceneObjects.Where(g => g.transform.parent == null).ToList()) Dump(sb, root.transform, 0, all);
		if (EngineHost.GuiButtonsDrawn.Count > 0) sb.Append("gui buttons: [" + string.Join("] [", EngineHost.GuiButtonsDrawn) + "]\n");
		if (EngineHost.GuiLabelsDrawn.Count > 0) sb.Append("gui labels: " + string.Join(" | ", EngineHost.GuiLabelsDrawn) + "\n");
		return sb.ToString();
	}

	static void Dump(StringBuilder sb, Transform t, int depth, bool all)
	{
		if (!t.gameObject.activeSelf) return;
		if (!all && t.GetComponent<Canvas>() is Canvas cv && !cv.enabled) return;	// 切られた Canvas は何も描かない (相手のデッキ)
		Text text = t.GetComponent<Text>();
		Button button = t.GetComponent<Button>();
		if (all || button != null || (text != null && !string.IsNullOrEmpty(text.text)))
		{
			sb.Append(new string(' ', depth * 2)).Append(t.name);
			if (button != null) sb.Append(button.interactable ? " [button]" : " [button, off]");
			if (text != null && !string.IsNullOrEmpty(text.text)) sb.Append(" \"" + text.text.Replace("\n", "\\n") + "\"");
			if (all) sb.Append(" {" + string.Join(",", t.GetComponents<Component>().Select(c => c.GetType().Name)) + "}");
			sb.Append('\n');
		}
		for (int i = 0; i < t.childCount; i++) Dump(sb, t.GetChild(i), all ? depth + 1 : depth, all);
	}
}
