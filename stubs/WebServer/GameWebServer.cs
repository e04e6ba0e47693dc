// Stand-in for the game's web server ("WeltAlbum" social server behind ServerAddress): accounts, names, ranks, battle-safe codes and logs kept in memory, answered in the formats the client's parsers read.
// It also stands in for the outside hosts the code names (WELT_OUTSIDE_URL): the session server's SessionId and the file host's testgameui asset bundle.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

namespace WebServerStandIn
{
	public class Account
	{
		public string UniqueCode, OpenId, Name = "", BattleSafeCode = "NULL", LastForm = "";
		public int Rank, MonthlyRank, Loses;
	}

	public class LogRecord
	{
		public string UniqueCode, LogType, LogData, Msg;
	}

	/// <summary>HTTP server on 127.0.0.1 answering every ServerAddress endpoint. new GameWebServer(port).Start() ... Stop(). Port 0 = a free port.</summary>
	public class GameWebServer
	{
		// seqNameEntry.KEY: the client decrypts CreateUniqueCode's answer with its first 16 bytes (key = IV)
		public const string EncryptKey = "REPLACE_WITH_DECRYPTION_KEY";
		static readonly int[] ClassBorder = { 0, 200, 500, 1000, 1500, 2000, 3000 };	// Rank -> Class 0..6

		public int Port { get; private set; }
		public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/WeltAlbum/"; } }

		// GetMasterData (the client adds cDefine.AppVersion to ServerVersion); env WELT_SERVER_VERSION sets the default
		public float ServerVersion { get; set; }
		public int AppVersion { get; }
		public int MaxMatchTime { get; } = 60;
		public int MatchWidth { get; } = 1;
		public int RoomDownTime { get; } = 30;
		public int ComClassBorder { get; } = 2;

		public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
		public readonly List<LogRecord> Logs = new List<LogRecord>();

		readonly object _lock = new object();
		HttpListener _listener;
		Thread _thread;
		int _serial;

		public GameWebServer(int port = 8080)
		{
			Port = port;
			float v;
			string env = Environment.GetEnvironmentVariable("WELT_SERVER_VERSION");
			if (env != null && float.TryParse(env, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) ServerVersion = v;
		}

		public void Start()
		{
			if (Port == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				Port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			_listener = new HttpListener();
			_listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			_listener.Prefixes.Add("http://localhost:" + Port + "/");
			_listener.Start();
			_thread = new Thread(Loop) { IsBackground = true, Name = "GameWebServer" };
			_thread.Start();
		}

		public void Stop()
		{
			if (_listener == null) return;
			_listener.Close();
			_listener = null;
			_thread.Join(1000);
		}

		public Account Find(string uniqueCode)
		{
			lock (_lock) { Account a; return uniqueCode != null && Accounts.TryGetValue(uniqueCode, out a) ? a : null; }
		}

		void Loop()
		{
			var listener = _listener;
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; }	// stopped
				try
				{
					string body;
					using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
					var fields = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
					fields.Add(HttpUtility.ParseQueryString(body));
					string endpoint = ctx.Request.Url.AbsolutePath.TrimEnd('/');
					endpoint = endpoint.Substring(endpoint.LastIndexOf('/') + 1);
					int status;
					string answer = Handle(endpoint, fields, out status);
					byte[] bytes = Encoding.UTF8.GetBytes(answer);
					ctx.Response.StatusCode = status;
					ctx.Response.ContentType = "text/plain; charset=utf-8";
					ctx.Response.ContentLength64 = bytes.Length;
					ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
					ctx.Response.Close();
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("GameWebServer: " + e.Message);
					try { ctx.Response.Abort(); } catch (Exception) { }
				}
			}
		}

		/// <summary>Answers one request (endpoint = last path segment). Status 404 for an unknown account or endpoint.</summary>
		public string Handle(string endpoint, NameValueCollection f, out int status)
		{
			status = 200;
			lock (_lock)
			{
				Account a = Find(f["UniqueCode"]);
				int n;
				switch (endpoint)
				{
				case "Login":
					Log(f["UniqueCode"], "LoginLog", f["LoginType"], "Login");
					return "login;true&nextCall;-1&" + BundleAddress();	// Windows only (Mac/iOS/Android segments are never read)
				case "GetMasterData":
					return string.Format(CultureInfo.InvariantCulture, "ServerVersion={0}|MaxMatchTime={1}|MatchWidth={2}|RoomDownTime={3}|ComClassBorder={4}|AppVersion={5}",
						ServerVersion, MaxMatchTime, MatchWidth, RoomDownTime, ComClassBorder, AppVersion);
				case "IsAvailableUniqueCode":
					return a == null ? "true" : "false";
				case "CreateUniqueCode":
					a = new Account { Name = f["Name"] ?? "" };
					_serial++;
					a.OpenId = (10000000 + _serial).ToString();
					a.UniqueCode = "PID" + _serial.ToString("D9") + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);
					Accounts[a.UniqueCode] = a;
					return Encrypt(a.UniqueCode + ";" + a.OpenId);
				case "GetUserData":
					if (a == null) { status = 404; return "false"; }
					return UserData(a);
				case "GetBattleSafeCode":
					if (a == null) { status = 404; return "error"; }
					return a.BattleSafeCode;
				case "SetName":
					if (a == null || f["Name"] == null) return "false";
					a.Name = f["Name"];
					return "true";
				case "SetRank":
					if (a == null || !int.TryParse(f["Rank"], out n) || n < 0) return "false";
					a.Rank = n;
					return "true";
				case "SetMonthlyRank":
					if (a == null || !int.TryParse(f["MonthlyRank"], out n) || n < 0) return "false";
					a.MonthlyRank = n;
					return "true";
				case "SetBattleSafeCode":
					if (a == null || string.IsNullOrEmpty(f["BattleSafeCode"])) return "false";
					a.BattleSafeCode = f["BattleSafeCode"];
					return "true";
				case "SetUserDataKPI":
					if (a == null) return "false";
					if (f["IsWin"] != "true") a.Loses++;
					a.LastForm = f["GirlType"] ?? "";
					Log(a.UniqueCode, "KPI", f["IsWin"], a.LastForm);
					return "true";
				case "SetLogData":
					Log(f["UniqueCode"], f["LogType"] ?? "", f["LogData"], f["Msg"]);
					return "true";
				case "SetResultLogData":
					if (a != null) a.LastForm = f["GirlType"] ?? "";
					Log(f["UniqueCode"], "ResultLog", f["GirlType"], f["R"] + "," + f["G"] + "," + f["B"]);
					return "true";
				case "GetRanking":
					var sb = new StringBuilder();
					foreach (var r in Accounts.Values.OrderByDescending(x => x.Rank).Take(100))
						sb.Append(Plain(r.Name)).Append('\r').Append(r.Rank).Append('\r').Append(r.LastForm).Append('\n');
					return sb.ToString();
				case "SessionId":	// session-server.example/TestSessionId/SessionId: a new session id on each call
					return Guid.NewGuid().ToString("N");
				case "testgameui":	// files.example/s/testgameui: the asset bundle (a JSON array of prefabs)
					return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "WebServer", "testgameui"));
				}
				status = 404;
				return "error";
			}
		}

		void Log(string code, string type, string data, string msg)
		{
			var r = new LogRecord { UniqueCode = code, LogType = type, LogData = data, Msg = msg };
			Logs.Add(r);
		}

		// LoginData: 16 "name;url" entries split by '|' (AssetBundleAddress.load); the build loads its bundles locally
		static string BundleAddress()
		{
			string[] names = { "CommonSystem", "BattleUI", "Result", "CardViewPrefab", "SePack", "Bgm", "Param", "CommonUI", "RoomMatch",
				"CharacterWelt", "CharacterReina", "CharacterNagisa", "CharacterRisa", "OptionCreditUI", "MatchManualUI", "Title" };
			return string.Join("|", names.Select(x => x + ";NULL"));
		}

		static string UserData(Account a)
		{
			int cls = ClassBorder.Count(b => a.Rank >= b) - 1;
			int loseDown = 10 * cls;
			var v = new[] {
				"Name", a.Name, "OpenId", a.OpenId, "Rank", a.Rank.ToString(), "Class", cls.ToString(), "MonthlyRank", a.MonthlyRank.ToString(),
				"WinUp", "50", "LoseDown", loseDown.ToString(), "MonthlyWinUp", "30", "MonthlyWinUpBonus", "10", "MonthlyLoseDown", "-10",
				"MinusDec", (loseDown / 2).ToString() };
			var parts = new List<string>();
			for (int i = 0; i < v.Length; i += 2) parts.Add(v[i] + "=" + Uri.EscapeDataString(v[i + 1]));
			return string.Join("|", parts);
		}

		static string Plain(string s) { return s.Replace('\r', ' ').Replace('\n', ' '); }

		static string Encrypt(string text)
		{
			var key = new byte[16];
			var pwd = Encoding.UTF8.GetBytes(EncryptKey);
			Array.Copy(pwd, key, Math.Min(pwd.Length, key.Length));
			using (var aes = Aes.Create())
			{
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.PKCS7;
				aes.Key = key;
				aes.IV = key;
				var plain = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
			}
		}
	}
}
