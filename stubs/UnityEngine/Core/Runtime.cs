// Stand-in for UnityEngine (Unity engine): Time, Debug, Application, Screen, Input, Caching (the player's runtime services).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		// 実時間ではなくフレームで進む (再現できるように)
		internal static double s_time;
		static int s_frameCount;
		/// <summary>
		/// deltaTime is always the fixed EngineHost.FrameTime here. Unity instead reports how long
		/// the last frame actually took.
		/// </summary>
		public static float deltaTime { get { return EngineHost.FrameTime; } }
		public static float time { get { return (float)s_time; } }
		public static int frameCount { get { return s_frameCount; } }

		internal static void BeginFrame()
		{
			if (s_frameCount > 0) s_time += EngineHost.FrameTime;
			s_frameCount++;
		}
		internal static void Reset() { s_time = 0; s_frameCount = 0; }
	}

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public interface ILogger
	{
		bool logEnabled { get; set; }
	}

	public static class Debug
	{
		sealed class Logger : ILogger { public bool logEnabled { get; set; } = true; }
		public static ILogger unityLogger { get; } = new Logger();

		// 1 回の呼び出しで 1 行: Log はそのまま、警告とエラーには印を付ける
		internal static void Write(LogType type, string message, string stackTrace, bool force)
		{
			if (!force && !unityLogger.logEnabled) return;
			string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "[Warning] " : "[Error] ";
			Console.WriteLine(prefix + message);
			Application.RaiseLog(message, stackTrace, type);
		}
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Write(LogType.Log, Text(message), "", false); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Write(LogType.Warning, Text(message), "", false); }
		public static void LogError(object message) { Write(LogType.Error, Text(message), "", false); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", false); }
	}

	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			try { logMessageReceived?.Invoke(condition, stackTrace, type); }
			catch (Exception e) { Console.WriteLine("[Error] " + e.GetType().Name + ": " + e.Message); }
		}

		static string s_dataPath;
		// UNITY_DATA_PATH か、無ければ上の階層から src/Assets を探す
		public static string dataPath
		{
			get { return s_dataPath ??= Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? FindAssets(); }
		}
		static string FindAssets()
		{
			for (string d = Directory.GetCurrentDirectory(); d != null; d = Path.GetDirectoryName(d))
			{
				if (Directory.Exists(Path.Combine(d, "src", "Assets", "Resources"))) return Path.Combine(d, "src", "Assets");
				if (Directory.Exists(Path.Combine(d, "Assets", "Resources"))) return Path.Combine(d, "Assets");
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "Assets");
		}

		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "DefaultCompany", "WeltAlbum");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static RuntimePlatform platform
		{
			// Only the desktop player of the host OS comes out here. Unity reports the platform it
			// runs on, so IPhonePlayer and Android never appear.
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				// Any UI language other than these four gives Unknown here, while Unity recognises
				// many more. Chinese is never split into Simplified or Traditional here.
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "ja": return SystemLanguage.Japanese;
					case "en": return SystemLanguage.English;
					case "ko": return SystemLanguage.Korean;
					case "zh": return SystemLanguage.Chinese;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>
		/// The URL is only printed to the console. Unity would hand it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
	}

	public enum ScreenOrientation { LandscapeLeft = 3, AutoRotation = 5 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280x720 whatever the window. Unity instead reports the current
		/// screen or window resolution.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
	}

	public enum KeyCode
	{
		E = 101, L = 108, W = 119,
		LeftShift = 304,
	}

	// マウス (左ボタン) とキーはプレイヤーが EngineHost.SetMouse/SetKey で与える。Down/Up はフレーム単位の変化
	public static class Input
	{
		internal static Vector3 s_mousePosition;
		internal static bool s_wantMouse;
		static bool s_mouse, s_prevMouse;
		internal static readonly HashSet<KeyCode> s_wantKeys = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_keys = new HashSet<KeyCode>(), s_prevKeys = new HashSet<KeyCode>();

		internal static void BeginFrame()
		{
			s_prevMouse = s_mouse;
			s_mouse = s_wantMouse;
			s_prevKeys = s_keys;
			s_keys = new HashSet<KeyCode>(s_wantKeys);
		}
		internal static void Reset()
		{
			s_mousePosition = Vector3.zero;
			s_wantMouse = s_mouse = s_prevMouse = false;
			s_wantKeys.Clear(); s_keys.Clear(); s_prevKeys.Clear();
		}

		public static Vector3 mousePosition { get { return s_mousePosition; } }
		public static bool GetMouseButton(int button) { return button == 0 && s_mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_mouse && !s_prevMouse; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !s_mouse && s_prevMouse; }
		public static bool GetKey(KeyCode key) { return s_keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key) && !s_prevKeys.Contains(key); }
	}

	// アセットバンドルのキャッシュは無い
	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool ClearCache() { return true; }
	}
}
