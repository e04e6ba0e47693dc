/*
 * Runs the post-battle result screen. It works out how much score the match adds or removes,
 * animates the total toward the new value, then writes the rank to the server and moves on. Awake
 * builds the girl model and the result UI; Start applies the saved girl data and calls setSetting
 * for the base and gained scores. Update drives both the optional score-recovery countdown and the
 * count-up that follows the next button. Server updates run as nested callbacks, and any failure
 * ends in an error scene.
 */
using UnityEngine;
using System.Collections;

 

public class seqResult : cSequence {

	/// <summary>
	/// Length in seconds of each score animation. The scene moves on once 1.5 times this has passed
	/// after the next button.
	/// </summary>
	readonly float _MaxNextTime = 1f;

    // キャラ
    private GirlModel m_GirlModel;

	public UnityAdsScript m_Ads; 

	private ResultBridge _ResultBridge;

	private float _NextTime;
	private bool _Next;
	private bool _MinusDecNext;
	/// <summary>
	/// While the count runs, _BufScore grows from 0 toward _GetScore and _BufGetScore shrinks from
	/// _GetScore toward 0, so together they stay close to _GetScore.
	/// </summary>
	private int _BufScore;  // 現在のスコア
	private int _BufGetScore;  // 獲得スコア

	private int _GetScore;	// 獲得するスコア
	private int _TotalScore;	// 最初に持ってるトータルスコア
	private int _CalcTotalScore;	// 演出に使うスコア

	private int _MonthlyScore;
	private int _GetMonthlyScore;

	private bool m_bMinusDec;
	private int _MinusDec;	// 1秒間に減らすスキル
	private int _MinusDecBuf;	// バッファ
	private float _MinusTime;	// マイナス加算アニメーション用

	private bool _next;

	public seqResult()
	{
	}

	/// <summary>
	/// Starts the recovery animation, which over _MaxNextTime takes up to UserData.MinusDec off the
	/// loss. Start stores this object in m_Ads.m_Result.
	/// </summary>
	public void MinusDec()
	{
		m_bMinusDec = true;
		_MinusDec = SocialSv.UserData.MinusDec;

		SingletonMonoBehaviour<SoundManager>.Instance.CreateScoreCount(_MaxNextTime);

		_ResultBridge.HideScoreRecover();
	}

    /// <summary>
    /// Reports the girl type and main color to the server log, then fills in the starting total and
    /// the score change. _GetScore is used as a size: Update adds it on a win and subtracts it on a
    /// loss. Normal battles use server values, with the monthly bonus only when bComDrive is false.
    /// Room battles use a fixed 400 for a win and 100 for a loss, against the room score.
    /// </summary>
    private void setSetting()
	{
        _ResultBridge.SetColor(m_GirlModel.GirlData.GetMainColor.convertColor());
        
        // ユーザーシートに女の子の設定情報を保存

        string strGirlType = "Muku";

        // Any type not listed here, kMODEL_BASIC included, keeps the default "Muku".
        switch (m_GirlModel.GirlData.ModelType)
        {
            case ModelData.eModelType.kMODEL_TUNDERE:
                strGirlType = "Tundere";
                break;
            case ModelData.eModelType.kMODEL_OZYOUSAMA:
                strGirlType = "Ozyousama";
                break;
            case ModelData.eModelType.kMODEL_YANDERE:
                strGirlType = "Yandere";
                break;
        }

        int nMainColorR = m_GirlModel.GirlData.GetMainColor.getRint();
        int nMainColorG = m_GirlModel.GirlData.GetMainColor.getGint();
        int nMainColorB = m_GirlModel.GirlData.GetMainColor.getBint();

        SingletonMonoBehaviour<SocialSv>.Instance.SetResultLogData(SaveDataSystem.getUniqueCode(), strGirlType, nMainColorR, nMainColorG, nMainColorB);
		
		if(SequenceSystem.SeqBattleType == SequenceSystem.eSeqBattleType.kSEQ_NORMAL_BATTLE)
		{
			_TotalScore = SocialSv.UserData.Rank;
			_MonthlyScore = SocialSv.UserData.MonthlyRank;
		}
		else
		{
			_TotalScore = SingletonMonoBehaviour<SystemSetting>.Instance.nRoomScore;
		}

        float fScale = 1f; // 通信対戦チューニング期間中はスコアが割合になり、スコアをA加減Sするのは分かりにくいのでノーマルスケール化

		_GetMonthlyScore = 0;

		// 対戦で獲得するスコアを計算
		if(SingletonMonoBehaviour<SystemSetting>.Instance.bWin)
		{
            if (SequenceSystem.SeqBattleType == SequenceSystem.eSeqBattleType.kSEQ_NORMAL_BATTLE)
			{
				if(SingletonMonoBehaviour<SystemSetting>.Instance.bComDrive == false)
				{
					_GetMonthlyScore = SocialSv.UserData.MonthlyWinUp + SocialSv.UserData.MonthlyWinUpBonus;
				}
				else
				{
					_GetMonthlyScore = SocialSv.UserData.MonthlyWinUp;
				}
				_GetScore = (int)(SocialSv.UserData.WinUp * fScale);
			}
			else
			{
				_GetScore = 400;
			}
		}
		else
		{
			if(SequenceSystem.SeqBattleType == SequenceSystem.eSeqBattleType.kSEQ_NORMAL_BATTLE)
			{
				_GetMonthlyScore = SocialSv.UserData.MonthlyLoseDown;
				_GetScore = SocialSv.UserData.LoseDown;
			}
			else
			{
				// ルバトル対戦は暫定100
				_GetScore = 100;
			}
		}
	}

	/// <summary>
	/// Live2D is started here and disposed in OnDestroy. RoomState is set to "Result" only when the
	/// player already carries that key, so players without it are not given one. The UI bridge is
	/// created here, and Unity runs Awake before Start, so Start and setSetting can rely on it.
	/// </summary>
	void Awake()
	{
		live2d.Live2D.init();

		// キャラクター
		GameObject girlModelPrefab = Resources.Load<GameObject>("Prefab/Game/GirlModelPrefab");
		GameObject gameObj = GameObject.Instantiate (girlModelPrefab);
		m_GirlModel = gameObj.GetComponent<GirlModel>();

		// 状態遷移Whileに変更を送る
		object myState = PhotonNetwork.player.CustomProperties["RoomState"];
		if (myState != null)
		{
			ExitGames.Client.Photon.Hashtable hashtable = PhotonNetwork.player.CustomProperties;
			hashtable["RoomState"] = "Result";
			PhotonNetwork.player.SetCustomProperties(hashtable);
		}

		_ResultBridge = ResultBridge.Instantiate();

		_ResultBridge.SetNextButton(OnClick);
		_ResultBridge.SetScoreRecoverButton(OnMinusDecClick);


		TwitterConnector connector = this.GetComponent<TwitterConnector>();
		connector.SetResult ();
		_ResultBridge.SetTwitterButton (connector.Tweet);
		_ResultBridge.SetTwitterButton (OnClickTweetPC);

		// スコア復活ボタンだけとりあえず非表示にしておく
		_ResultBridge.HideScoreRecover();
	}

	/// <summary>
	/// Releases what this scene set up or used: the Live2D runtime, the loaded game data and the
	/// result music.
	/// </summary>
	void OnDestroy()
	{
		live2d.Live2D.dispose();

		SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.Unload();

		SingletonMonoBehaviour<SoundManager>.Instance.stopBgmResult();
	}
	
	// Use this for initialization
	void Start ()
	{
		m_strSeqName = "Result";

		m_Ads.m_Result = this;

		m_bMinusDec = false;

		if(SequenceSystem.SeqBattleType == SequenceSystem.eSeqBattleType.kSEQ_NORMAL_BATTLE &&
		   SingletonMonoBehaviour<SystemSetting>.Instance.bWin == false)
		{
			_ResultBridge.ShowScoreRecover();
		}
		else
		{
			_ResultBridge.HideScoreRecover();
		}
		// スコア復活ボタンだけとりあえず非表示にしておく
		_ResultBridge.HideScoreRecover();

        // The saved girl data is applied only when present. setSetting then reads GirlData from
        // the model.
        if (SingletonMonoBehaviour<ResourceManager>.Instance.m_SavePlayerGirlData != null)
        {
            m_GirlModel.setGirlDataResult(SingletonMonoBehaviour<ResourceManager>.Instance.m_SavePlayerGirlData);
        }

		setSetting();
	}
	
	// Update is called once per frame
	void Update () {
        // A tap in the left 60% of the screen width, at any height, plays a random motion on the
        // girl.
        if (SingletonMonoBehaviour<InputManager>.Instance.isTriggerMouseDown())
        {
            Vector3 pos = SingletonMonoBehaviour<InputManager>.Instance.getMousePosition();
            if (pos.x >= 0f && 
                pos.x <= Screen.width * 0.6f && 
                pos.y >= Screen.height * 0f && 
                pos.y <= Screen.height)
            {
                m_GirlModel.SetRandomMotion();
            }
        }

		// Recovery countdown: fWet is elapsed time over _MaxNextTime, capped at 1, and
		// _MinusDecBuf is that share of _MinusDec. At the cap the buffer is taken off _GetScore,
		// floored at 0, and then cleared. Example: a loss of 100 with MinusDec 30 ends as a loss
		// of 70.
		if(m_bMinusDec)
		{
			float fWet = _MinusTime / _MaxNextTime;

			_MinusTime += Time.deltaTime;

			if(fWet >= 1f)
			{
				fWet = 1f;
			}

			_MinusDecBuf = (int)(_MinusDec * fWet);

			if(fWet >= 1f)
			{
				_GetScore -= _MinusDecBuf;

				if(_GetScore < 0)
				{
					_GetScore = 0;
				}

				m_bMinusDec = false;
				_MinusDecBuf = 0;
			}
		}

		// The displayed total is the start score plus or minus the counted part, floored at 0.
		// With _TotalScore 50 and a loss count reaching 80, it shows 0 rather than -30.
		if(SingletonMonoBehaviour<SystemSetting>.Instance.bWin)
		{
			_CalcTotalScore = _TotalScore + _BufScore;
		}
		else
		{
			_CalcTotalScore = _TotalScore - _BufScore;
		}

		if(_CalcTotalScore < 0)
		{
			_CalcTotalScore = 0;
		}

		_ResultBridge.SetTotalScore(_CalcTotalScore);

		if(SingletonMonoBehaviour<SystemSetting>.Instance.bWin)
		{
			_ResultBridge.SetGetScore(_BufGetScore);
		}
		else
		{
			// On a loss, the pending amount is reduced by any recovery in progress and drawn as a
			// negative number.
			int nGetScore = _BufGetScore - _MinusDecBuf;

			if(nGetScore < 0)
			{
				nGetScore = 0;
			}

			_ResultBridge.SetGetScore(-nGetScore);
		}

		// The count-up starts after the next button and waits for any recovery to finish. Example:
		// _GetScore 400 at 0.5 s gives fWet 0.5, so 200 has moved into the total and 200 is still
		// shown as gained.
		if(_Next && m_bMinusDec == false)
		{
			_NextTime += Time.deltaTime;

			float fWet = _NextTime / _MaxNextTime;

			if(fWet >= 1f)
			{
				fWet = 1f;
			}

			_BufScore = (int)(_GetScore * fWet);	// 獲得スコアの割合
			_BufGetScore = (int)(_GetScore * (1f - fWet));	// 現在のスコアの割合

			// Moves on after 1.5 × _MaxNextTime, or at once when nothing is gained. _next stops
			// the server update from being sent again on later frames.
			if(_NextTime >= _MaxNextTime * 1.5f || _GetScore == 0)
			{
				if(_next == false)
				{
					_next = true;
					
					if(SequenceSystem.SeqBattleType == SequenceSystem.eSeqBattleType.kSEQ_NORMAL_BATTLE)
					{
						// ランクを修正する
						SingletonMonoBehaviour<SocialSv>.Instance.SetUserRank(SaveDataSystem.getUniqueCode(), _CalcTotalScore, delegate ()
						{
							if(SocialSv.setUserRank)
							{
								int nMonthlyScore = _MonthlyScore + _GetMonthlyScore;
								
								if(nMonthlyScore < 0)
								{
									nMonthlyScore = 0;
								}
								
								SingletonMonoBehaviour<SocialSv>.Instance.SetUserMonthlyRank(SaveDataSystem.getUniqueCode(), nMonthlyScore, delegate ()
																							 
								                                                                       {
																									if(SocialSv.setUserMonthlyRank)
									                                                                {
																									     // ユーザーデータのKPIを更新しする
																										NextScene();
									                                                                }
									                                                                else
									                                                                {
										                                                                SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_RESULT_SET_USER_RANK);
									                                                                }
								});
									
							}
							else
							{
								SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_RESULT_SET_USER_RANK);
							}
						});
					}
					else
					{
						// Room battle: the new total is kept only in SystemSetting, for the next
						// room game.
						SingletonMonoBehaviour<SystemSetting>.Instance.nRoomScore = _CalcTotalScore;
						NextScene();
					}
				}
			}
		}
		else
		{
			// Until counting starts, and during recovery, the full amount to gain or lose is
			// shown.
			_BufGetScore = _GetScore;
		}
	}

    /// <summary>
    /// Sends win or lose and the girl type as KPI, then resets the battle safe code to "NULL", then
    /// picks the scene. A normal battle goes to Title in release builds and to Initialize
    /// otherwise. A room battle sets the room-retry mode and reloads game data.
    /// </summary>
    private void NextScene()
    {
		string isWin = "false";

		if(SingletonMonoBehaviour<SystemSetting>.Instance.bWin)
		{
			isWin = "true";
		}

		string strGirlType = "Muku";

		switch(m_GirlModel.GirlData.ModelType)
		{
		case ModelData.eModelType.kMODEL_BASIC:
			strGirlType = "Muku";
			break;
		case ModelData.eModelType.kMODEL_OZYOUSAMA:
			strGirlType = "Ozyousama";
			break;
		case ModelData.eModelType.kMODEL_TUNDERE:
			strGirlType = "Tundere";
			break;
		case ModelData.eModelType.kMODEL_YANDERE:
			strGirlType = "Yandere";
			break;
		}

		// ユーザーデータのKPIを更新しする
		SingletonMonoBehaviour<SocialSv>.Instance.SetUserDataKPI(SaveDataSystem.getUniqueCode(), isWin, strGirlType, delegate ()
 		                                                         
 		 {
 			if(SocialSv.setUserDataKPI)
			{
				SingletonMonoBehaviour<SocialSv>.Instance.SetBattleSafeCode(SaveDataSystem.getUniqueCode(), "NULL", delegate ()
				                                                            {
									                                               if(SocialSv.setBattleSafeCode)
									                                               {
										                                               if(SequenceSystem.SeqBattleType == SequenceSystem.eSeqBattleType.kSEQ_NORMAL_BATTLE)
										                                               {
											                                               if(SingletonMonoBehaviour<SystemSetting>.Instance.bRelease)
											                                               {
												                                               SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("Title");
											                                               }
											                                               else
											                                               {
												                                               SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("Initialize");
											                                               }
										                                               }

										                                               if(SequenceSystem.SeqBattleType == SequenceSystem.eSeqBattleType.kSEQ_ROOM_BATTLE)
										                                               {
											                                               SingletonMonoBehaviour<SystemSetting>.Instance.GameMode = SystemSetting.eGameMode.kGAME_ROOM_RETRY;
											                                               SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("LoadGameData");
										                                               }
									                                               }
									                                               else
									                                               {
										                                               SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_RESULT_SET_BATTLE_SAFE_CODE);
									                                               }
								});
			}
			else
			{
				SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_RESULT_SET_USER_DATA_KPI);
			}
		});
	}

	/// <summary>
	/// Only the first press counts. The count sound is skipped when there is nothing to count.
	/// </summary>
	public void	OnClick()
	{
		if(_Next == false)
		{
			_Next = true;
			SingletonMonoBehaviour<SoundManager>.Instance.createDecide();

			if(_GetScore != 0)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.CreateScoreCount(_MaxNextTime);
			}
		}
	}

	/// <summary>
	/// Only the first press counts, and it starts a rewarded ad.
	/// </summary>
	public void	OnMinusDecClick()
	{
		if(_MinusDecNext == false)
		{
			_MinusDecNext = true;
			SingletonMonoBehaviour<SoundManager>.Instance.createDecide();
			m_Ads.ShowRewardedAd();
		}
	}

	// ツイッターボタンクリック
	public void OnClickTweetPC()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.createDecide();

		// Tweets the final rank as the screen shows it, clamped at 0 on a loss. The text is
		// URL-escaped into the Twitter intent link, which is opened in the browser.
		int nRank = 0;

		if(SingletonMonoBehaviour<SystemSetting>.Instance.bWin)
		{
			nRank = (_TotalScore + _GetScore);
		}
		else
		{
			nRank = Mathf.Max(_TotalScore - _GetScore, 0);	// 表示と同じく 0 まで
		}
		string tweetText = string.Format(SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.TwitterResultPC), nRank);

		Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(tweetText));
	}
}
