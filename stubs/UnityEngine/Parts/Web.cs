// Stand-in for UnityEngine (Unity engine): WWW / WWWForm (a real HTTP GET or form POST on a background task; WELT_OUTSIDE_URL takes the requests to outside hosts)
// and AssetBundle (the downloaded bytes in the stand-in's plain form: a JSON array of prefabs as Resources reads them).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	// コルーチンで yield すると isDone まで待つ
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_client = new HttpClient();
		readonly Task m_task;
		byte[] m_bytes;
		string m_text;
		AssetBundle m_bundle;

		public WWW(string url) { m_task = Task.Run(() => Fetch(url, null)); }
		// フォームがあれば POST
		public WWW(string url, WWWForm form) { m_task = Task.Run(() => Fetch(url, form)); }

		async Task Fetch(string url, WWWForm form)
		{
			try
			{
				string to = Environment.GetEnvironmentVariable("WELT_OUTSIDE_URL");	// このマシンの外のホスト宛てはそのサーバーへ (パスとクエリはそのまま)
				Uri uri = new Uri(url);
				if (to != null && !uri.IsLoopback) url = new Uri(new Uri(to), uri.PathAndQuery).ToString();
				using (HttpResponseMessage res = form == null ? await s_client.GetAsync(url) : await s_client.PostAsync(url, new FormUrlEncodedContent(form.m_fields)))
				{
					m_bytes = await res.Content.ReadAsByteArrayAsync();
					if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

		// ゲーム時間は実時間より速く進むので、通信は 1 フレームで終わる扱い (最長 30 秒待つ)
		public bool isDone { get { m_task.Wait(30000); return m_task.IsCompleted; } }
		public string error { get; private set; }
		public string text { get { return isDone ? m_text ??= System.Text.Encoding.UTF8.GetString(m_bytes ?? new byte[0]) : ""; } }
		public AssetBundle assetBundle { get { return isDone && error == null ? m_bundle ??= new AssetBundle(m_bytes) : null; } }
		public override bool keepWaiting { get { return !isDone; } }
		public void Dispose() { }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { m_fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public class AssetBundle : Object
	{
		readonly List<Object> m_assets = new List<Object>();
		internal AssetBundle(byte[] bytes)
		{
			using (JsonDocument doc = JsonDocument.Parse(bytes, PrefabLoader.Options))
				foreach (JsonElement spec in doc.RootElement.EnumerateArray()) m_assets.Add(PrefabLoader.Build(spec, null, false, null, go => go.m_asset = true));
		}
		public T LoadAsset<T>(string name) where T : Object { return LoadAllAssets<T>().FirstOrDefault(a => a.name == name); }
		public T[] LoadAllAssets<T>() where T : Object { return m_assets.OfType<T>().ToArray(); }
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
