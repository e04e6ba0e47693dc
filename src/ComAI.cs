/*
 * Runs a computer opponent that plays a card from its deck at random intervals. setGirlObject must
 * run first: it binds the deck for the character's player index, sets the interval range from a
 * rank class, and may turn on special or white card patterns. update then counts the timer down
 * while the game is running and the server is not paused. When the timer expires it draws a new
 * interval and lets the pattern switch choose and play a card.
 */
using UnityEngine;
using System;


public class ComAI  {
	#region define
	public enum eComPattern{
		Red = 0
		,Green
		,Blue
		,White
		,Max
	};
#endregion

	public ComAI()
	{
		_ComPatternSwitch = new ComPatternSwitch( new ComTemplate() );
	}

	public void update () {
		// Nothing happens before the game starts or once the result state is reached, so the timer
		// is frozen there.
		if (!GlobalSpace.Instance.m_GameEngine.isStartGame())
			return;
		if(GlobalSpace.Instance.m_GameEngine.getGameState() == GameEngine.eGameState.kSTATE_END_RESULT)
			return;

		if (GlobalSpace.Instance.getGameServer().isPause() == false)
		{
			_clockRoutineTime -= Time.deltaTime;
			// The timer starts at zero, so the first unpaused update after start acts at once. The
			// next delay is a float drawn between min and max, for example 10 to 15 seconds at
			// class 2.
			if (_clockRoutineTime <= 0)
			{
				//次のタイマをセット
				_clockRoutineTime = UnityEngine.Random.Range(_clockRoutineTimeMin, _clockRoutineTimeMax);
				Debug.LogFormat("{0} clockRoutine:{1}", m_DeckSystem.m_PlayerGirl.getPlayerName(), _clockRoutineTime);

				ComPatternSwitch.ComExec comExec = _ComPatternSwitch.executeCom(m_DeckSystem);				
			}
		}
	}

	public void setGirlObject( GirlObject obj, bool forceStrong )
	{
		m_GirlObject = obj;
		m_DeckSystem = GlobalSpace.Instance.m_GameEngine.getDeckSystem( m_GirlObject.getPlayerIndex() );

		int rate_special_com = 0;	//スペシャル
		int rate_white = 0;			//ホワイト

		// forceStrong ignores the stored class and uses class 4, with a 1 to 5 second interval.
		int rankClass = SocialSv.UserData.Class;
		if (forceStrong == true)
			rankClass = 4;

		switch ( rankClass )
		{
			case 0:		//最弱
				_clockRoutineTimeMax = 25;
				_clockRoutineTimeMin = 20;
				rate_special_com = 0;
				rate_white = 0;
			break;
			case 1:		//少し弱い
				_clockRoutineTimeMax = 20;
				_clockRoutineTimeMin = 15;
				rate_special_com = 10;
				rate_white = 5;
			break;
			case 2:		//普通
				_clockRoutineTimeMax = 15;
				_clockRoutineTimeMin = 10;
				rate_special_com = 20;
				rate_white = 10;
			break;
			case 3:		//そこそこ強い
				_clockRoutineTimeMax = 10;
				_clockRoutineTimeMin = 5;
				rate_special_com = 30;
				rate_white = 15;
			break;
			case 4:		//めちゃ強い
				_clockRoutineTimeMax = 5;
				_clockRoutineTimeMin = 1;
				rate_special_com = 40;
				rate_white = 20;
			break;
			case 5: //決して負けない
				_clockRoutineTimeMax = 0.5f;
				_clockRoutineTimeMin = 0.5f;
				rate_special_com = 50;
				rate_white = 25;
			break;
			// Any class not listed, including negative values, falls through to the class 6
			// settings.
			default:
			case 6: //完全に勝つ
				_clockRoutineTimeMax = 0.5f;
				_clockRoutineTimeMin = 0.5f;
				rate_special_com = 60;
				rate_white = 30;
			break;
		}

		// The white roll happens only when the special roll fails. At class 2, special comes up
		// 20% of the time and white about 0.8 × 10% = 8%.
		int random_special = UnityEngine.Random.Range(0, 100);
		if (random_special < rate_special_com)
		{
			//スペシャルのConPatternを許可するように
			_ComPatternSwitch.SetEnableSpecialComPattern();
		}
		else
		{
			int random_white  = UnityEngine.Random.Range(0, 100);
			if (random_white < rate_white)
			{
				//WhiteのConPatternをON
				_ComPatternSwitch.SetEnableWhiteGirlComPattern();
			}
		}

		// The tutorial only overrides the interval, after the rates were rolled, so special or
		// white patterns may still be enabled.
		if (SystemSetting.Instance.GameMode == SystemSetting.eGameMode.kGAME_TUTORIAL)
		{
			//チュートリアル
			_clockRoutineTimeMax = 15;
			_clockRoutineTimeMin = 10;
		}
	}


	private GirlObject			m_GirlObject;
	private DeckSystem			m_DeckSystem;

	private float _clockRoutineTimeMin;
	private float _clockRoutineTimeMax;
	private float _clockRoutineTime;

	private ComPatternSwitch _ComPatternSwitch;
}
