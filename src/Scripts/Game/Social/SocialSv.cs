/*
 * Runs each server request as a coroutine on this persistent singleton. form() builds the POST
 * fields, and request() waits on WWW, then passes the body (null on network failure) to a per-call
 * callback. That callback stores the outcome in a static field and then calls complete. Callers
 * read results from those statics after complete, so two calls of the same kind in flight
 * overwrite each other's result. MasterData and UserData are replaced by new objects on each
 * fetch, whereas LoginData is reset in place.
 */
using System;
using System.Collections;
using UnityEngine;

// ゲームサーバー (ServerAddress) との通信
// 各メソッドはフォームを POST し、結果を static に置いてから complete を呼ぶ (失敗時も失敗の値で呼ぶ)
public class SocialSv : SingletonMonoBehaviour<SocialSv>
{
	public static LoginData LoginData = new LoginData();
	public static MasterData MasterData = new MasterData();
	public static UserData UserData = new UserData();

	public static int isAvailableUniqueCode = -1;		// 1:未登録 0:登録済み -1:エラー
	public static string encryptUniqueCode = "error";	// 暗号化された "コード;OpenId"
	public static bool setUserName;
	public static bool setUserRank;
	public static bool setUserMonthlyRank;
	public static bool setUserDataKPI;
	public static string getBattleSafeCode = "error";	// "NULL":前回の対戦は正常終了
	public static bool setBattleSafeCode;
	public static bool SuccessSetLogData;
	public static bool SuccessGetRanking;
	public static string RankingData = "";				// "名前\r順位スコア\r最後の形態\n" の並び

	void Awake()
	{
		// Only the first instance survives scene loads; initialize destroys duplicates.
		if (initialize())
		{
			DontDestroyOnLoad(this.gameObject);
		}
	}

	//-------------------------------
	public void Login(string uniqueCode, string loginType, Action complete)
	{
		send(ServerAddress.Login, form("UniqueCode", uniqueCode, "LoginType", loginType), text =>
		{
			// Reset before parsing so a failed request leaves empty login data rather than the
			// previous login's.
			LoginData.reset();
			if (text != null)
			{
				try { LoginData.parse(text); }
				catch (Exception e) { Debug.LogWarning("Login:" + e.Message); LoginData.reset(); }
			}
			call(complete);
		});
	}

	public void GetMasterData(Action complete)
	{
		send(ServerAddress.GetMasterData, null, text =>
		{
			// A new object each time: code holding the old MasterData reference will not see the
			// update.
			MasterData = new MasterData();
			if (text != null)
			{
				try { MasterData.parse(text); }
				catch (Exception e) { Debug.LogWarning("GetMasterData:" + e.Message); MasterData.reset(); }
			}
			call(complete);
		});
	}

	public void IsAvailableUniqueCode(string uniqueCode, Action complete)
	{
		send(ServerAddress.IsAvailableUniqueCode, form("UniqueCode", uniqueCode), text =>
		{
			// Only an exact "true" or "false" body counts; any other body, including null, gives
			// -1.
			isAvailableUniqueCode = text == "true" ? 1 : text == "false" ? 0 : -1;
			call(complete);
		});
	}

	public void CreateUniqueCode(string name, Action complete)
	{
		send(ServerAddress.CreateUniqueCode, form("Name", name), text =>
		{
			// Null, empty or "false" all become "error"; any other body is kept as the encrypted
			// code.
			encryptUniqueCode = string.IsNullOrEmpty(text) || text == "false" ? "error" : text;
			call(complete);
		});
	}

	public void GetUserData(string uniqueCode, Action complete)
	{
		send(ServerAddress.GetUserData, form("UniqueCode", uniqueCode), text =>
		{
			UserData = new UserData();
			// An empty or "false" body leaves the fresh UserData reset, with Enable false, which
			// callers can test.
			if (!string.IsNullOrEmpty(text) && text != "false")
			{
				try { UserData.parse(text); }
				catch (Exception e) { Debug.LogWarning("GetUserData:" + e.Message); UserData.reset(); }
			}
			call(complete);
		});
	}

	public void SetUserName(string uniqueCode, string name, Action complete)
	{
		send(ServerAddress.SetName, form("UniqueCode", uniqueCode, "Name", name), text =>
		{
			setUserName = text == "true";
			// The cached name changes only on server success, so a failed rename keeps the old
			// name.
			if (setUserName)
			{
				UserData.Name = name;
			}
			call(complete);
		});
	}

	public void SetUserRank(string uniqueCode, int rank, Action complete)
	{
		send(ServerAddress.SetRank, form("UniqueCode", uniqueCode, "Rank", rank.ToString()), text =>
		{
			setUserRank = text == "true";
			call(complete);
		});
	}

	public void SetUserMonthlyRank(string uniqueCode, int monthlyRank, Action complete)
	{
		send(ServerAddress.SetMonthlyRank, form("UniqueCode", uniqueCode, "MonthlyRank", monthlyRank.ToString()), text =>
		{
			setUserMonthlyRank = text == "true";
			call(complete);
		});
	}

	public void SetUserDataKPI(string uniqueCode, string isWin, string girlType, Action complete)
	{
		send(ServerAddress.SetUserDataKPI, form("UniqueCode", uniqueCode, "IsWin", isWin, "GirlType", girlType), text =>
		{
			setUserDataKPI = text == "true";
			call(complete);
		});
	}

	public void GetBattleSafeCode(string uniqueCode, Action complete)
	{
		send(ServerAddress.GetBattleSafeCode, form("UniqueCode", uniqueCode), text =>
		{
			getBattleSafeCode = string.IsNullOrEmpty(text) ? "error" : text;
			call(complete);
		});
	}

	public void SetBattleSafeCode(string uniqueCode, string code, Action complete)
	{
		send(ServerAddress.SetBattleSafeCode, form("UniqueCode", uniqueCode, "BattleSafeCode", code), text =>
		{
			setBattleSafeCode = text == "true";
			call(complete);
		});
	}

	public void SetLogData(string uniqueCode, string logData, string msg, Action complete)
	{
		send(ServerAddress.SetLogData, form("UniqueCode", uniqueCode, "LogData", logData, "Msg", msg), text =>
		{
			SuccessSetLogData = text == "true";
			call(complete);
		});
	}

	// 結果を待たないログ
	public void SetLogDataThrow(string uniqueCode, string logData, string msg, string logType)
	{
		// With done null, the response is read and discarded and no static changes.
		send(ServerAddress.SetLogData, form("UniqueCode", uniqueCode, "LogData", logData, "Msg", msg, "LogType", logType), null);
	}

	public void SetResultLogData(string uniqueCode, string girlType, int r, int g, int b)
	{
		send(ServerAddress.SetResultLogData, form("UniqueCode", uniqueCode, "GirlType", girlType, "R", r.ToString(), "G", g.ToString(), "B", b.ToString()), null);
	}

	public void GetRanking(Action complete)
	{
		send(ServerAddress.GetRanking, null, text =>
		{
			// Null means a network error; an empty body still counts as success with no entries.
			SuccessGetRanking = text != null;
			RankingData = text != null ? text : "";
			call(complete);
		});
	}

	//-------------------------------
	private static WWWForm form(params string[] fields)
	{
		WWWForm result = new WWWForm();
		// Fields come in key/value pairs; an odd trailing key is dropped and a null value is sent
		// as an empty string.
		for (int i = 0; i + 1 < fields.Length; i += 2)
		{
			result.AddField(fields[i], fields[i + 1] != null ? fields[i + 1] : "");
		}
		return result;
	}

	private void send(string url, WWWForm data, Action<string> done)
	{
		// The coroutine runs on this component, so it stops if the GameObject is destroyed or
		// deactivated, and complete is then never called.
		StartCoroutine(request(url, data, done));
	}

	// 応答の本文を done に渡す。通信エラーは null
	private IEnumerator request(string url, WWWForm data, Action<string> done)
	{
		// With no form this is a GET; with one it is a POST.
		WWW www = data != null ? new WWW(url, data) : new WWW(url);
		yield return www;

		string text = null;
		if (string.IsNullOrEmpty(www.error))
		{
			text = www.text;
		}
		else
		{
			Debug.LogWarning("SocialSv:" + url + " " + www.error);
		}
		// Disposed before done runs; the body has already been copied into text.
		www.Dispose();
		if (done != null)
		{
			done(text);
		}
	}

	private static void call(Action complete)
	{
		if (complete != null)
		{
			complete();
		}
	}
}
