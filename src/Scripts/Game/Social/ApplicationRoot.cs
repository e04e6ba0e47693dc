/*
 * Test console for the SocialSv singleton: each public Btn method writes the operation name to the
 * on-screen text, then starts the matching SocialSv request with the inspector's code, name or
 * character. The callback it passes reads the result from SocialSv's static fields and writes that
 * to the text, so the console shows the operation name until the callback runs and the result
 * afterwards. The last two methods pass no callback and leave the console untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class ApplicationRoot : MonoBehaviour {

	[SerializeField]
	private Text _txtConsole = null;
	/// <summary>
	/// Sent as the code argument by nine of the fifteen requests; the create, master-data, log and
	/// ranking calls take a literal or no code.
	/// </summary>
	[SerializeField]
	private string _txtUniqueCode = "PID000000000_sample";
	[SerializeField]
	private string _txtUserName = "ChangeName";
	[SerializeField]
	private string _txtChara = "Muku";

	private void Start()
	{
	}

	private void Update()
	{
	}

	//-------------------------------
	private void SetConsole(string text)
	{
		_txtConsole.text = text;
	}

	//-------------------------------
	public void BtnLogin()
	{
		SetConsole("Login");
		string data = "PC_TRIAL";
		// The callback reads SocialSv.LoginData rather than a parameter, so it reports whatever
		// state the request left there.
		SingletonMonoBehaviour<SocialSv>.Instance.Login (_txtUniqueCode, data, delegate{
			SetConsole("Login:" + SocialSv.LoginData.isLogin);
		});
	}

	//-------------------------------
	public void BtnIsAvailableUniqueCode()
	{
		SetConsole("IsAvailableUniqueCode");
		SingletonMonoBehaviour<SocialSv>.Instance.IsAvailableUniqueCode(_txtUniqueCode,delegate{
			SetConsole("IsAvailableUniqueCode:"+SocialSv.isAvailableUniqueCode);
		});
	}

	//-------------------------------
	public void BtnCreateUniqueCode()
	{
		SetConsole("CreateUniqueCode");
		SingletonMonoBehaviour<SocialSv>.Instance.CreateUniqueCode ("testName", delegate {
			SetConsole ("CreateUniqueCode:" + SocialSv.encryptUniqueCode);
		});
	}

	//-------------------------------
	public void BtnMasterData()
	{
		SetConsole("MasterData");
		SingletonMonoBehaviour<SocialSv>.Instance.GetMasterData (delegate {
			// Values are joined without separators, so the enabled flag, version and border run
			// together in the text.
			SetConsole("GetMasterData:"+SocialSv.MasterData.Enable+SocialSv.MasterData.ServerVersion+SocialSv.MasterData.ComClassBorder);
		});
	}


	//-------------------------------
	public void BtnUserData()
	{
		SetConsole("UserData");
		SingletonMonoBehaviour<SocialSv>.Instance.GetUserData (_txtUniqueCode,delegate {
			SetConsole("GetUserData:"+SocialSv.UserData.Enable+SocialSv.UserData.Name+SocialSv.UserData.OpenId+":"+SocialSv.UserData.MinusDec);
		});
	}

	//-------------------------------
	public void BtnSetName()
	{
		SetConsole("SetName");
		SingletonMonoBehaviour<SocialSv>.Instance.SetUserName (_txtUniqueCode,_txtUserName,delegate {
			SetConsole("SetUserName:"+SocialSv.setUserName+SocialSv.UserData.Name);	
		});
	}
		
	//-------------------------------
	public void BtnSetRank()
	{
		SetConsole("SetRank");
		SingletonMonoBehaviour<SocialSv>.Instance.SetUserRank(_txtUniqueCode,150, delegate {
			// nextCall is printed after each write request, alongside that request's own result
			// flag.
			SetConsole("SetUserRank:" + SocialSv.setUserRank+ ":" + SocialSv.LoginData.nextCall);	
		});
	}

	//-------------------------------
	public void BtnSetMonthlyRank()
	{
		SetConsole("SetMonthlyRank");
		SingletonMonoBehaviour<SocialSv>.Instance.SetUserMonthlyRank(_txtUniqueCode,150, delegate {
			SetConsole("SetUserMonthlyRank:" + SocialSv.setUserMonthlyRank + ":" + SocialSv.LoginData.nextCall);	
		});

	}

	//-------------------------------
	public void BtnSetUserDataKPI()
	{
		SetConsole("SetUserDataKPI");
		SingletonMonoBehaviour<SocialSv>.Instance.SetUserDataKPI(_txtUniqueCode, "true", _txtChara,delegate {
			SetConsole("SetUserDataKPI" + SocialSv.setUserDataKPI+ ":" + SocialSv.LoginData.nextCall);
		});
	}

	//-------------------------------
	public void BtnGetBattleSafeCode()
	{
		SetConsole("GetBattleSafeCode");
		SingletonMonoBehaviour<SocialSv>.Instance.GetBattleSafeCode (_txtUniqueCode,delegate {
			SetConsole("GetBattleSafeCode:"+SocialSv.getBattleSafeCode);		
		});
	}

	//-------------------------------
	public void BtnSetBattleSafeCode()
	{
		SetConsole("SetBattleSafeCode");
		SingletonMonoBehaviour<SocialSv>.Instance.SetBattleSafeCode(_txtUniqueCode, "Standby",delegate {
			SetConsole("SetBattleSafeCode" + SocialSv.setBattleSafeCode+ ":" + SocialSv.LoginData.nextCall);
		});
	}

	//-------------------------------
	public void BtnSetLogData()
	{
		SetConsole("SetLogData");
		// Uses a literal code rather than _txtUniqueCode, so inspector changes do not affect this
		// call.
		SingletonMonoBehaviour<SocialSv>.Instance.SetLogData ("PID000000000_sample" , "SetLogData","ErrorMsg",delegate {
			SetConsole ("SetLogData:" + SocialSv.SuccessSetLogData);
		});
	}

	//-------------------------------
	public void BtnGetRanking()
	{
		SetConsole("GetRanking");
		SingletonMonoBehaviour<SocialSv>.Instance.GetRanking(delegate {
			// On failure the console keeps showing GetRanking, since nothing else is written.
			if (SocialSv.SuccessGetRanking)
			{
				RankingData rankingData = new RankingData(SocialSv.RankingData);
				string text = string.Empty;

				for (int i = 0; i < rankingData.CountRankingRecord(); i++)
				{
					RankingRecord record = rankingData.GetRecord(i);
					
					// Builds one line per record with a 1-based position: the record at index 0
					// becomes "1:" followed by its name, rank and last form.
					text = text + (i + 1) + ":" + record.GetName() + ", " + record.GetRank() + ", " + record.GetLastForm() + "\n";
				}
				SetConsole(text);
			}
		});
	}

	//-------------------------------
	public void BtnSetResultLogData()
	{
		// No callback is passed, so no result reaches the console.
		SingletonMonoBehaviour<SocialSv>.Instance.SetResultLogData ("PID000000000_sample", "Muku", 120, 135, 240);
		
	}

	//-------------------------------
	public void BtnSetLogDataThrow()
	{
		// Likewise sends its arguments without a callback.
		SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow ("PID000000000_sample" , "logData", "msg", "logType");
	}
}
