/*
 * Title-screen sequence: Start builds the title UI, swaps the music to the title track, removes
 * leftover lobby objects and asks the server for the user's data. The texts are filled and the
 * buttons wired only when that answer is valid. Each button plays the decide sound, sets shared
 * SystemSetting values and requests the next scene. Several buttons also start the sequence music,
 * so it fades in while OnDestroy fades the title music out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class seqTitle : cSequence {

	HttpsServerConnect m_Https;
    private string m_strName;

    private TitleBridge _TitleBridge;



	// Use this for initialization
	void Start () {
		m_strSeqName = "Title";
        _TitleBridge = TitleBridge.Instantiate();

        // The lambda runs when the user data arrives, so the buttons stay unwired until then.
        SocialSv.Instance.GetUserData(SaveDataSystem.getUniqueCode(),
            () =>
            {
                if (SocialSv.UserData.Enable)
                {
                    m_strName = SocialSv.UserData.Name;
                    _TitleBridge.setNameText(m_strName);
                    _TitleBridge.setOpenIdText(SocialSv.UserData.OpenId);
                    _TitleBridge.setBuild("Build:" + cDefine.BuildVersion);
                    _TitleBridge.setScore(SocialSv.UserData.Rank.ToString());

                    _TitleBridge.setWorldButton(btnRandom);
                    _TitleBridge.setRoomButton(btnRoom);
                    _TitleBridge.setOptionButton(btnOption);
                    _TitleBridge.setManualButton(btnManual);
                    _TitleBridge.setClearCacheButton(btnClearCache);
                    _TitleBridge.setCreditButton(btnCredit);
                    _TitleBridge.setRankingButton(btnRanking);
                }
                else
                {
                    // An invalid user record leads to the error scene instead of wiring the
                    // buttons.
                    SceneSystem.Instance.errorScene(SceneSystem.ERROR_RESULT_GET_USER_DATA);
                }
            });

        // This is set outside the callback, so the version shows even if the user data never
        // arrives.
        _TitleBridge.setVersion("ver:"+ResourceManager.Instance.ResourceLoadParameterData.XmlReader.getVersion());

        // タイトル画面BGMを再生する
        SoundManager.Instance.stopBgmSequence();
        SoundManager.Instance.playBgmTitle();

        // ロビールームを削除する。
        GameObject obj_lobby_room = GameObject.Find("LobbyRoom(Clone)");
        // GameObject.Find returns null when no active object has that name, hence the check.
        if (obj_lobby_room != null)
        {
            Destroy(obj_lobby_room);
        }

        // テストオブジェクトを削除する
        GameObject obj_test_object = GameObject.Find("LobbyTestObject");
        if (obj_test_object != null)
        {
            Destroy(obj_test_object);
        }
	}

    private void OnDestroy()
    {
        // Fades the title music out as this object goes away; a sequence track started by a button
        // keeps playing.
        SoundManager.Instance.stopBgmTitle();
    }

    public void btnRandom()
    {
        SoundManager.Instance.createDecide();

        // Random matches run with debug off and the release and security flags on, before the game
        // data loads.
        SystemSetting.Instance.bDebug = false;
        SystemSetting.Instance.bRelease = true;
        SystemSetting.Instance.bSecurity = true;
		SystemSetting.Instance.GameMode = SystemSetting.eGameMode.kGAME_RANDOM ;
		SceneSystem.Instance.requestNextScene ("LoadGameData");
    }

    public void btnRoom()
    {
        SoundManager.Instance.createDecide();
        SoundManager.Instance.playBgmSequence();

        // In the trial build the room is refused: the title, the message and a no-yes/no flag are
        // set before the ErrorWindow scene is requested.
        if (cDefine.Trial == true)
        {
            SystemSetting.Instance.bYesNoWindow = false;
            SystemSetting.Instance.strErrorTitle = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorTrial);
            SystemSetting.Instance.strErrorMessage = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorTrialMsg);
            SceneSystem.Instance.requestNextScene("ErrorWindow");
        }
        else
        {
            SystemSetting.Instance.bSecurity = false;
            // Room matches run with security off and a fixed room score of 500.
            SystemSetting.Instance.nRoomScore = 500;
            SceneSystem.Instance.requestNextScene("Room");
        }
    }
	public void btnOption()
	{
        SoundManager.Instance.createDecide();
        SoundManager.Instance.playBgmSequence();

        SystemSetting.Instance.bDebug = false;
		SceneSystem.Instance.requestNextScene ("NameEntry");
	}
	public void btnManual()
	{
        SoundManager.Instance.createDecide();
        SceneSystem.Instance.requestNextScene("Instruction");
	}

    public void btnClearCache()
    {
        SoundManager.Instance.createDecide();

        // Same ErrorWindow pattern as the trial message, but with the yes/no choice turned on.
        SystemSetting.Instance.bYesNoWindow = true;
        SystemSetting.Instance.strErrorTitle = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.CacheClear);
        SystemSetting.Instance.strErrorMessage = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.InfoCacheClear);
        SceneSystem.Instance.requestNextScene("ErrorWindow");
    }

    public void btnCredit()
    {
        SoundManager.Instance.createDecide();
        SoundManager.Instance.playBgmSequence();
        SceneSystem.Instance.requestNextScene("Credit");
    }

    public void btnRanking()
    {
        SoundManager.Instance.createDecide();
        SoundManager.Instance.playBgmSequence();
        // Opens the ranking page in the system browser; no scene change is requested, so this
        // sequence stays.
        Application.OpenURL("https://socialsv.ranking-server.example/WeltAlbum/Ranking.jsp");
    }


	public void OnGUI() {
    }
}
