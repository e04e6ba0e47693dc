/*
 * Sends blocking HTTP requests on one shared HttpClient and returns the response body. Any
 * exception, including timeouts and non-success status codes, yields the string "error" instead.
 * Before sending, outside() may rewrite the target host from an environment variable.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;

// 同期の HTTP(S) 通信 (OnGUI のボタンから直接呼ばれる)。失敗したら "error"
public class HttpsServerConnect
{
	/// <summary>
	/// Shared by all instances; a stalled server blocks the calling thread for up to 10 seconds.
	/// </summary>
	private static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

	// フォーム文字列 ("key=value&...") を POST して本文を返す
	public string getRequest(string url, string query)
	{
		HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
		request.Content = new StringContent(query != null ? query : "", Encoding.UTF8, "application/x-www-form-urlencoded");
		return send(request);
	}

	// GET して本文を返す
	public string getResponse(string url)
	{
		return send(new HttpRequestMessage(HttpMethod.Get, url));
	}

	private string send(HttpRequestMessage request)
	{
		try
		{
			request.RequestUri = outside(request.RequestUri);
			using (HttpResponseMessage response = _client.Send(request))
			using (StreamReader reader = new StreamReader(response.Content.ReadAsStream()))
			{
				// A 4xx or 5xx status throws here, before the body is read, and so also yields
				// "error".
				response.EnsureSuccessStatusCode();
				return reader.ReadToEnd();
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning("HttpsServerConnect:" + request.RequestUri + " " + e.Message);
			return "error";
		}
	}

	// WELT_OUTSIDE_URL: このマシンの外のホスト宛てはそのサーバーへ (パスとクエリはそのまま)
	private static Uri outside(Uri uri)
	{
		string to = Environment.GetEnvironmentVariable("WELT_OUTSIDE_URL");
		// With WELT_OUTSIDE_URL unset, or for a loopback target, the URI is unchanged; otherwise
		// the variable's value supplies scheme and host while the original path and query are
		// kept.
		return to == null || uri.IsLoopback ? uri : new Uri(new Uri(to), uri.PathAndQuery);
	}
}
