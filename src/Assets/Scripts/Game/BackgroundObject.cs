/*
 * Builds and drives the battle HUD. Instantiate loads the prefab, and Initialize creates the
 * foreground, background, timer, detail view and enemy preview bridges, then takes the two life
 * gauges from them. Every frame, Update polls the GlobalSpace singleton for the game server's
 * phase time, the player girl and the enemy girls, and pushes their life, rates, names and colors
 * into those bridges. Passive card icons are children of fixed slot objects on the background; the
 * add and remove methods reparent them, and replacePassives packs them to the left. Switching the
 * shown enemy runs a short alpha fade that Update drives through m_sEnemyViewChangeState.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 背景やUI
/// 汎用で利用できるようにする
/// </summary>
public class BackgroundObject : MonoBehaviour {

	/// <summary>
	/// Previous-frame copy of m_bDamageLeftMask. Update swaps the sub and damage camera render
	/// textures only on frames where the two differ. Start sets this to true and the mask to false,
	/// so the first Update always applies the non-damage setup.
	/// </summary>
	private bool	m_bPreDamageLeftMask;
	private bool	m_bDamageLeftMask;

    // ライフバー
    LifeBridge m_PlayerLifeGauge;
	LifeBridge m_EnemyLifeGauge;

    FrontgroundBridge		_Frontground;
    BackgroundBridge		_Background;
	TimergroundBridge		_Timerground;
	DetailViewBridge		_DetailView;
	EnemyPreview			_EnemyPreview;

	/// <summary>
	/// Loaded in Initialize; createPhaseCut instantiates a fresh copy on each call, so Initialize
	/// must have run first.
	/// </summary>
	GameObject				m_prefabPhaseCut;

	// 現在アクティブなプレイヤー番号
	int m_nActiveEnemyPlayerIndex;

	/// <summary>
	/// Last time passed to setPhaseRemainTime, kept so the clock sound plays once per change of the
	/// value rather than every frame.
	/// </summary>
	int						_prePhaseRemainTime;

	public void setDamageLeftMask( bool mask ) {
		m_bDamageLeftMask = mask;
	}

	public GameObject createPhaseCut() {
		return GameObject.Instantiate( m_prefabPhaseCut );
	}

	public void setFadeIn( bool flg ) {
		if( flg ) {
			_Background.SetIn();
		} else {
			_Background.SetOut();
		}
	}

	/// <summary>
	/// Loads the HUD prefab from Resources, which must carry a BackgroundObject component, and
	/// initializes it at once. Unity runs Start later, before the first Update, and Start resets
	/// the damage mask to false, overriding any setDamageLeftMask call made in between.
	/// </summary>
	public static BackgroundObject Instantiate(Camera camera,Texture texPlayer,Texture texEnemy) {

		GameObject obj = Resources.Load< GameObject >( "Prefab/Game/Background/BackgroundObject" );
		GameObject instance = GameObject.Instantiate( obj );
		
		BackgroundObject component = instance.GetComponent< BackgroundObject >();
		component.Initialize( camera, texPlayer, texEnemy );	// Initializeを実行

		return component;
	}

    public void Initialize(Camera camera,Texture texPlayer,Texture texEnemy)
    {
        FrontgroundBridge frontGround = FrontgroundBridge.Instantiate(texPlayer);
        BackgroundBridge background = BackgroundBridge.Instantiate(camera,texEnemy);
		DetailViewBridge detailView = DetailViewBridge.Instantiate();
		TimergroundBridge timerGround = TimergroundBridge.Instantiate();
		EnemyPreview enemyPreview = EnemyPreview.Instantiate();

        _Frontground = frontGround;
        _Background = background;
		_DetailView = detailView;
		_Timerground = timerGround;
		_EnemyPreview = enemyPreview;
		// Update addresses preview slots 0, 1 and 2, so Init is given three.
		_EnemyPreview.Init( 3 );

		m_prefabPhaseCut = (GameObject)Resources.Load( "Prefab/Effect/PhaseCut/PhaseCut" );

        m_PlayerLifeGauge = frontGround.PlayerLife;
		m_EnemyLifeGauge = background.EnemyLife;

		//デフォルト状態
		setPhase( 1 );
	}

	// Use this for initialization
	void Awake () {

	}
	// Use this for initialization
	void Start () {

		// The card-effect list is created here rather than in Initialize, so addCardEffect and
		// removeCardEffect must not be called before Start has run.
		m_listCardEffect = new List<cCardEffect>();
		m_listCardEffect.Clear();
		m_bPreDamageLeftMask = true;
		m_bDamageLeftMask = false;
	}
	
	// Update is called once per frame
	void Update () {

		// setPhaseRemainTime reads the server's phase and maximum time directly, so it is only
		// called once this check has found a server.
		if( SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer() != null ) {
			int timer = SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().PhaseRemainTime;
			setPhaseRemainTime( timer );
		}

		if( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl != null ) {
			PlayerLifeGauge.setLifeGauge ( (int)SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getLife() );
			PlayerLifeGauge.setDamageGauge ( (int)SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getDamageLife() );

			_Frontground.SetPlayerAttackRate( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getAttackRate() );
			_Frontground.SetPlayerDefenseRate( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getDefenseRate() );
			_Frontground.SetPlayerSpeedRate( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getSpeedRate() );
			PlayerLifeGauge.SetName( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerName() );

			setPhaseColor( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getMainColor().convertColor() );
		}

		// Enemy list position i goes to preview slot (i + 1) mod 3: enemy 0 to slot 1, 1 to 2 and
		// 2 to 0; entries past the third are ignored. The active sub camera uses the same mapping
		// below.
		for( int i = 0; i < SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count; i++ ) {
			GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[ i ];

			switch( i ) {
			case 0:		_EnemyPreview.SetColor( 1, girl.getMainColor().convertColor() );	break;
			case 1:		_EnemyPreview.SetColor( 2, girl.getMainColor().convertColor() );	break;
			case 2:		_EnemyPreview.SetColor( 0, girl.getMainColor().convertColor() );	break;
			}
		}

		switch( SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera ) {
		case 0:		_EnemyPreview.SetActive( 1 );	break;
		case 1:		_EnemyPreview.SetActive( 2 );	break;
		case 2:		_EnemyPreview.SetActive( 0 );	break;
		}



		/// ボタンの表示
		if( m_sEnemyViewChangeState.m_bChangeStae ) {
			// Alpha moves by 10 per second, so the fade-out from 1 to 0 and the fade-in back each
			// take about 0.1 s. The enemy passive icons are rebuilt and m_nActiveEnemyPlayerIndex
			// is committed only when the fade-out reaches zero, so the new enemy appears while
			// everything is invisible.
			float	fSpeed = 10f;

			if( m_sEnemyViewChangeState.m_bFadeOut ) {
				m_sEnemyViewChangeState.m_fAlpha -= fSpeed * Time.deltaTime;
				if( m_sEnemyViewChangeState.m_fAlpha <= 0f ) {
					m_sEnemyViewChangeState.m_fAlpha = 0f;
					m_sEnemyViewChangeState.m_bFadeOut = false;

					// 必殺技表示の変更
					changeCardEffect( m_sEnemyViewChangeState.m_nActiveEnemyPlayerIndex, false );

					// 最終反映
					m_nActiveEnemyPlayerIndex = m_sEnemyViewChangeState.m_nActiveEnemyPlayerIndex;
				}
			}
			else {
				m_sEnemyViewChangeState.m_fAlpha += fSpeed * Time.deltaTime;
				if( m_sEnemyViewChangeState.m_fAlpha >= 1f ) {
					m_sEnemyViewChangeState.m_fAlpha = 1f;
					m_sEnemyViewChangeState.m_bChangeStae = false;
				}
			}

			// 確定しているボタンをのフェードアウトの
			foreach( GameObject obj in _Background.LocateEnemyPassivs ) {
				// Only the first child of each enemy slot is faded; empty slots are skipped.
				if( obj.transform.childCount > 0 ) {
					obj.transform.GetChild( 0 ).gameObject.GetComponent< ButtonObject >().setAlpha( m_sEnemyViewChangeState.m_fAlpha );
				}
			}

			// ライフバー周りフェードアウト
			EnemyLifeGauge.setAlpha( m_sEnemyViewChangeState.m_fAlpha );
		}

		// The life gauge follows the committed index, so during a fade-out it still shows the
		// previous enemy until the alpha reaches zero.
		GirlObject enemy = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( m_nActiveEnemyPlayerIndex );
		if( enemy != null ) {
			EnemyLifeGauge.setLifeGauge ( (int)enemy.getLife() );
			EnemyLifeGauge.setDamageGauge ( (int)enemy.getDamageLife() );

			EnemyLifeGauge.SetName( enemy.getPlayerName() );

			_Frontground.SetEnemyAttackRate( enemy.getAttackRate() );
			_Frontground.SetEnemyDefenseRate( enemy.getDefenseRate() );
			_Frontground.SetEnemySpeedRate( enemy.getSpeedRate() );
		}

		if( m_bPreDamageLeftMask != m_bDamageLeftMask ) {
			if( m_bDamageLeftMask ) {
				SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setSubCameraRenderTexture( false );
				SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setDamageCameraRenderTexture( true );
			} else {
				SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setSubCameraRenderTexture( true );
				SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setDamageCameraRenderTexture( false );
			}
		}

		// Recorded after the comparison so that the next frame compares against this frame's mask.
		m_bPreDamageLeftMask = m_bDamageLeftMask;
	}

    public LifeBridge PlayerLifeGauge {
        get { return m_PlayerLifeGauge; }
    }

    public LifeBridge EnemyLifeGauge {
        get { return m_EnemyLifeGauge; }
    }

	public void setPhase( int phase ) {
		_Timerground.setPhaseNo( phase );	
	}

	public void setPhaseColor( Color color ) {
		//背景
		_Background.SetColor( color );

		//タイマー
		_Timerground.SetColor( color );
	}

	public void setPhaseTimeActive( bool active ) {
	}

	/// <summary>
	/// Plays the clock sound when the value changes to below 10 while the server phase is below 3.
	/// A change from 10 to 9 plays it; a repeated 9 does not. The maximum time is re-read from the
	/// server on every call.
	/// </summary>
	public void setPhaseRemainTime( int time ) {
		if( _prePhaseRemainTime != time ) {
			//残り10秒未満だったら
			if( time < 10 && SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().getPhase() < 3 ) {
				SingletonMonoBehaviour<SoundManager>.Instance.createClock();
			}
		}
		_prePhaseRemainTime = time;

		_Timerground.SetTime( time );
		_Timerground.SetMaxTime( SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().PhaseRemainTimeMax );
	}

	public void setSkillName( string str ) {
		//詠唱テキスト表示
		_DetailView.SetDetailName( str );
	}

    public void setDetailStr(string str)
    {
		_DetailView.SetDetailString( str );
    }

	public void setSprite( CardParam param ) {

		// icon
		CardViewBridge bridge = CardViewBridge.Instantiate( true );
		bridge.SetCardParam( param );
		bridge.SetHideNameText();
		GameObject icon = bridge.gameObject;

		ButtonObject button = icon.GetComponent<ButtonObject>();

		button.initialize( param.getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION );

		button.setText( param.getNameCard() );
		button.setNo( (int)param.getUseCostTime() ); 

		ColorRGB color = param.getEffectColor();

        // Color channels run from 0 to 255 and are divided by 255, and the scale of 1 leaves them
        // unchanged. For example, 255, 128, 0 becomes about 1, 0.502, 0 with alpha 1.
        float scale = 1.0f;
        Vector4 v4 = new Vector4( color.getR() * scale / 255f ,
                                  color.getG() * scale / 255f ,
                                  color.getB() * scale / 255f , 1f);
		button.setColor( v4 );

		_DetailView.SetDetailIcon( bridge );
	}

    public void setDetailActive(bool active)
    {
		_DetailView.SetDetailActive( active );

		// ChangeDetail runs only when activating and the view confirms it is active; deactivating
		// never triggers it.
		if( _DetailView.IsDetailActive() ) {
			if( active ) {
				_DetailView.ChangeDetail();
			}
		}
    }	

	public bool isStackDetailActive() {
		return _DetailView.IsStackActive();
	}

	public void setStackDetailActive( bool active ) {
		_DetailView.SetStackActive( active );
	}


	public void setStackDetail( bool active, CardObject card ) {

		if( card != null ) {
			// The cost is floored to a whole number, so 3.7 shows as 3, and it is refreshed even
			// when the icon is reused.
			_DetailView.SetUseCostTime( "" + Mathf.Floor( card.getViewStackCostTime() ) );

			CardParam param = _DetailView.GetCacheParam();
			// When the cached card has the same id, the existing stack icon is kept and only its
			// visibility changes.
			if( param != null && param.getId() == card.getCardParam().getId() ) {
				//同じものだったら、新しく表示する必要はない
				setStackDetailActive( active );
				return;
			}

			//アイコンから必要な情報を取っておく

			string text = "Passive";
			if( card.getCardParam().getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION ) {
				text = "Action";
			}
			
			Color color;
			color.r = card.getCardParam().getEffectColor().getFloatR();
			color.g = card.getCardParam().getEffectColor().getFloatG();
			color.b = card.getCardParam().getEffectColor().getFloatB();
			color.a = 1f;

			// Passing true gives the stack icon the larger 0.2 click scale and a 0.5 button scale.
			GameObject icon = createPassivIcon( card.getCardParam(), true );

			icon.GetComponent<CardViewBridge>().SetHideNameText();


			_DetailView.SetStackIcon( icon.GetComponent<CardViewBridge>(), card.getCardParam() );
			_DetailView.SetStackName( card.getCardParam().getNameCard() );
			_DetailView.SetStackCardType( text );

		} else {
			// A null card clears the stack icon, but the active flag below is still applied.
			_DetailView.SetStackIcon( null, null );
		}

		//スタックでしかありえない
		setStackDetailActive( active );
	}

	public Camera getCamera() {
		return _Background.WorldCamera;
	}

	// 引数で与えたパッシブに適切にObjectを設置しなおしていく
	public void replacePassives( GameObject[] passives ) {
		// Collects the last child of each occupied slot in slot order, then reparents the i-th of
		// them into the i-th slot, packing icons to the left: slots [empty, A, empty, B] become
		// [A, B, empty, empty]. Taking the last child matters after destroyEnemyPassive, whose
		// Destroy calls take effect only at the end of the frame, so a slot can still hold the old
		// icon ahead of the new one.
		List<GameObject> objects = new List<GameObject>();

		// アクティブなパッシブの存在を検査して抜き出す
		objects.Clear();
		foreach ( GameObject obj in passives ) {
			if ( obj.transform.childCount > 0 ) {
				GameObject child = obj.transform.GetChild( obj.transform.childCount - 1 ).gameObject;
				objects.Add( child );
			}
		}

		// アクティブなパッシブをその順序通りに隙間の左から順に設置させる
		for ( int i = 0; i < objects.Count; ++i ) {
			GameObject objActive = objects[ i ]; // パッシブのObject
			int nCount = 0;
			// Only passives[i] matches, so the i-th collected icon lands in the i-th slot and is
			// centred there.
			foreach ( GameObject obj in passives ) { // シーンに組み込まれた子が0のパッシブを検索してObjectを設置する
				if ( i == nCount ) {
					objActive.transform.SetParent( obj.transform );
					objActive.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
					break;
				}
				++nCount;
			}
		}

	}

    /// <summary>
    /// Picks the first empty player slot and falls back to the rightmost slot when all are taken,
    /// then packs the row with replacePassives.
    /// </summary>
    public void addPlayerPassive(GameObject icon)
    {
		// 一番右のパーツ
		Transform locate = _Background.LocatePlayerPassivs[ _Background.LocatePlayerPassivs.Length - 1 ].transform;

		// 空いている場所を探す
		foreach ( GameObject obj in _Background.LocatePlayerPassivs ) {
			if ( obj.transform.childCount == 0) {
				locate = obj.transform;
				break;
			}
		}

		// 場所を決める
		icon.transform.SetParent ( locate );
		icon.transform.localScale = Vector3.one;

		// アクティブなパッシブを詰めていく
		replacePassives( _Background.LocatePlayerPassivs );
	}

	// インデックスを指定して相手のパッシブの場所を設定する
	public void addEnemyPassive(GameObject icon,int index) {
		// If index is outside the slot array, locate stays null and SetParent(null) moves the icon
		// to the scene root.
		Transform locate = null;
		for( int i=0; i<_Background.LocateEnemyPassivs.Length; i++ ) {
			GameObject obj = _Background.LocateEnemyPassivs[ i ];
			if( i == index) {
				locate = obj.transform;
				break;
			}
		}

		// 場所を決める
		icon.transform.SetParent ( locate );
		icon.transform.localScale = Vector3.one;
		icon.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
	}

	/// <summary>
	/// Destroy is deferred to the end of the frame, so the slots still report their children until
	/// then; changeCardEffect counts them before this call.
	/// </summary>
	public void destroyEnemyPassive() {
		foreach ( GameObject obj in _Background.LocateEnemyPassivs ) {
			if ( obj.transform.childCount > 0 ) {
				GameObject.Destroy( obj.transform.GetChild( 0 ).gameObject );
			}
		}
	}


	public class cCardEffect {
		public CustomCardEffect effect;
		public GameObject gameObject;

		public cCardEffect() {
			effect = null;
			gameObject = null;
		}
	};

	/// <summary>
	/// Player card effects paired with their icons, oldest first, capped at six entries.
	/// </summary>
	List<cCardEffect> m_listCardEffect;
	// 必殺技用パッシブ生成に使用
	public void addCardEffect( CustomCardEffect effect ) {

		// 生成
		if( effect != null ) {
			CardParam param = effect.getCardParam();
			GameObject gameObject = createPassivIcon( param, false );
			gameObject.GetComponent<ClickObject>().m_bWorld2Space = true;

			// パッシブの設置場所を決める
			addPlayerPassive( gameObject );

			// フライが走っているのでリセットしておく
			gameObject.transform.localPosition = Vector3.zero;

			// 座標
			Camera camera = _Background.WorldCamera;

			cCardEffect cardEffect = new cCardEffect();
			cardEffect.effect = effect;
			cardEffect.gameObject = gameObject;

			m_listCardEffect.Add( cardEffect );

			// A seventh entry evicts the oldest one, at index 0; that also destroys its icon and
			// repacks the player slots.
			if( m_listCardEffect.Count > 6 ) {
				removeCardEffect( m_listCardEffect[ 0 ].effect );
			}
		}
	}

	public void removeCardEffect( CustomCardEffect effect ) {

		// Only the first matching entry is removed; when none matches, the slots are still
		// repacked.
		for( int i=0; i<m_listCardEffect.Count; i++ ) {
			if( m_listCardEffect[ i ].effect == effect ) {
				// この段階ではまだ親子付けされているので、ここで手離しておく
				// シーン上も列挙でも、どちらも「空」を返したい
				m_listCardEffect[ i ].gameObject.transform.SetParent( null );
				GameObject.Destroy( m_listCardEffect[ i ].gameObject );

				m_listCardEffect.RemoveAt( i );
				break;
			}
		}

		// アクティブなパッシブを詰めていく
		replacePassives( _Background.LocatePlayerPassivs );
	}


	// カードから生成する
	public GameObject createPassivIcon( CardParam param, bool stack ) {

		CardViewBridge bridge = CardViewBridge.Instantiate( true );

		bridge.HideCostTime();
		bridge.SetCardParam( param );
	
		GameObject icon = bridge.gameObject;
		
		// Row icons use a click scale of 0.05, and stack icons use 0.2 plus a button scale of 0.5.
		float scale = 0.05f;
		if( stack ) {
			scale = 0.2f;
		}
		
		// The ClickObject added here is the one the next lines configure and lock against swipes.
		icon.AddComponent< ClickObject >();
		icon.GetComponent< ClickObject >().Scale = scale;
        ClickObject co = icon.GetComponent<ClickObject>();
        if (co != null)
        {
            co.SwipeLock = true;
        }

        // Destroy removes these components at the end of the frame, not immediately.
        Destroy(icon.GetComponent<DragObject>());
		Destroy( icon.GetComponent< Animator >() );	
		
			
		ButtonObject button = icon.GetComponent<ButtonObject>();	
		button.setCardParam( param );
		button.initialize( param.getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION );
                  
		button.resetNo();
		button.ClickScale = scale;
		
		button.setText( param.getNameCard() );
		
		if( stack ) {
			button.setScale( 0.5f );
		}

		return icon;
	}


	/// <summary>
	/// Rebuilds the enemy passive row for nPlayerIndex. It counts the occupied slots, destroys the
	/// current icons, then turns each entry of the girl's status list into a card id and places one
	/// icon for each card found.
	/// </summary>
	public void changeCardEffect( int nPlayerIndex, bool bLastEffect ) {

		int linkCount = 0;
		foreach ( GameObject obj in _Background.LocateEnemyPassivs ) {
			if ( obj.transform.childCount > 0 ) {
				++linkCount;
			}
		}

		destroyEnemyPassive();
		Camera camera = _Background.WorldCamera;
		int nIndex = 0;


		CardParam param = null;
		GameObject icon = null;

		GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( nPlayerIndex );
		if( girl != null ) {
			List<string> state = girl.getStatusList();
			for( int i=0; i<state.Count; i++ ) {
				string status = state[ i ];
				
				// An empty status becomes id -1 for the database lookup; any other non-numeric
				// text makes Convert.ToInt32 throw a FormatException.
				int id = -1;
				if( status != string.Empty ) {
					id = Convert.ToInt32( status );
				}
				
				CardParam card = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( id );
				if( card != null ) {
					GameObject gameObject = createPassivIcon( card, false );
					gameObject.GetComponent<ClickObject>().m_bWorld2Space = true;
					param = card;
					icon = gameObject;					
					
					
					addEnemyPassive( gameObject, nIndex );
					
					// フライが走っているのでリセットしておく
					gameObject.transform.localPosition = Vector3.zero;
					
					// nIndex advances only for statuses that resolve to a card, so slots fill 0,
					// 1, 2 and so on without gaps.
					nIndex++;					
				}
			}
		}
		
		replacePassives( _Background.LocateEnemyPassivs );		

		//必殺技発動中の演出
		if( bLastEffect ) {
			if( linkCount < nIndex ) { //直前の連結数より大きかったら、増えている


			}
		}

	}


	/// <summary>
	/// Pending enemy switch. m_bChangeStae gates the fade in Update, m_bFadeOut marks which half of
	/// the fade is running, m_fAlpha holds the current alpha from 0 to 1, and
	/// m_nActiveEnemyPlayerIndex is the target that Update commits when the fade-out ends.
	/// </summary>
	public struct sEnemyViewChangeState {
		public bool m_bChangeStae;
		public int m_nActiveEnemyPlayerIndex;
		public bool m_bFadeOut;
		public float m_fAlpha;
	};

	sEnemyViewChangeState m_sEnemyViewChangeState;

	/// <summary>
	/// Starts the fade only when the target differs from the last requested one or forceTrue is
	/// set, but always resets alpha to 1 and the fade-out mode. With bChange, the enemy passives
	/// are rebuilt now, and Update rebuilds them again when the fade-out reaches zero.
	/// </summary>
	public void viewEnemyCardEffect( int nPlayerIndex, bool bChange, bool bLastEffect, bool forceTrue ) {
		m_sEnemyViewChangeState.m_bChangeStae = ( m_sEnemyViewChangeState.m_nActiveEnemyPlayerIndex != nPlayerIndex ) || forceTrue;
		m_sEnemyViewChangeState.m_bFadeOut = true;
		m_sEnemyViewChangeState.m_fAlpha = 1f;
		m_sEnemyViewChangeState.m_nActiveEnemyPlayerIndex = nPlayerIndex;

		if( bChange ) {
			// 必殺技表示の変更
			changeCardEffect( nPlayerIndex, bLastEffect );
		}
	}

}
