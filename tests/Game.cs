// Test helper: a fresh engine, a save folder of its own and the web server stand-in on a free loopback port,
// then the game started by the player and driven by its input commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using WebServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share one static engine, which is why parallel runs are disabled.
/// </summary>
public sealed class Game : IDisposable
{
	public readonly GameWebServer Server;
	/// <summary>
	/// Each game gets its own save folder, so no save carries over between tests.
	/// </summary>
	public readonly string Save = Path.Combine(Path.GetTempPath(), "welt-test-" + Guid.NewGuid().ToString("N"));

	public Game(bool server = true)
	{
		EngineHost.Reset();
		// The static flag forces a fresh read, so the previous test's loaded save is not reused.
		typeof(SaveDataSystem).GetField("m_bDirty", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);	// 新しいプロセスのように保存を読み直す
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Save);
		Environment.SetEnvironmentVariable("WELT_DEVELOP_SERVER", "0");
		// Port 0 picks a free port, and Server.Port is read after Start.
		Server = new GameWebServer(0);
		Server.Start();
		// The port number stays known but nothing answers on it, so login fails.
		if (!server) Server.Stop();	// 誰も待っていないポート
		Environment.SetEnvironmentVariable("WELT_SERVER_URL", "http://127.0.0.1:" + Server.Port + "/WeltAlbum/");
		Environment.SetEnvironmentVariable("WELT_OUTSIDE_URL", "http://127.0.0.1:" + Server.Port + "/");
	}

	public string Scene { get { return SceneManager.GetActiveScene().name; } }
	public readonly List<string> Visited = new List<string>();	// RunUntil が通ったシーン

	// シーン名が name になるまで (最長 seconds 秒) 進め、画面が出そろうまでもう 1 秒
	public bool RunUntil(string name, float seconds = 60)
	{
		for (float t = 0; ; t += EngineHost.FrameTime)
		{
			if (Visited.Count == 0 || Visited[Visited.Count - 1] != Scene) Visited.Add(Scene);
			// Checking before Frame means an already reached scene costs no frame. Time counts
			// FrameTime steps, not wall time.
			if (t >= seconds || Scene == name) break;
			EngineHost.Frame();
		}
		// The extra second runs even after a timeout.
		Player.Run(1);
		return Scene == name;
	}

	public string Do(string command) { return Player.Command(command); }

	// 画面の文字: その名前の動いているオブジェクト (新しいもの) の Text
	public static GameObject Obj(string name) { return EngineHost.SceneObjects.Last(g => g.name == name && g.activeInHierarchy); }
	public static string Text(string name) { return Obj(name).GetComponent<UnityEngine.UI.Text>().text; }

	// 前回の起動が残したもの: サーバーの登録済みアカウントと保存ファイル (保存済みのバージョンはサーバーと同じ)
	public Account Registered(string name = "Alice", int rank = 0)
	{
		Account a = new Account { UniqueCode = "PID1", OpenId = "7", Name = name, Rank = rank };
		Server.Accounts[a.UniqueCode] = a;
		SaveDataSystem.setUniqueCode(a.UniqueCode);
		SaveDataSystem.unsetFirstPlay();
		// A matching version makes the start skip ClearCache.
		SaveDataSystem.setVersion(Server.ServerVersion + cDefine.AppVersion);
		return a;
	}

	// run の間に標準出力に出たもの (ログ、OpenURL)
	public static string Printed(Action run)
	{
		TextWriter out0 = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { run(); }
		finally { Console.SetOut(out0); }
		return w.ToString();
	}

	// done になるまで (最長 seconds 秒) 進める
	public static bool Until(Func<bool> done, float seconds = 10)
	{
		for (float t = 0; t < seconds && !done(); t += EngineHost.FrameTime) EngineHost.Frame();
		return done();
	}

	public void Dispose()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;	// テストが変えた端末の言語を戻す
		EngineHost.Reset();
		Server.Stop();
		// DirectoryNotFoundException is an IOException, so a missing folder is ignored too.
		try { Directory.Delete(Save, true); } catch (IOException) { }
	}
}
