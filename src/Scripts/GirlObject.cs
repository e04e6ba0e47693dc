/*
 * Runs one networked fighter in a Unity scene. Each frame it refreshes per-player parameters, card
 * effects and received network values, tracks life and death, and plays chant, damage-shake and
 * other animations. It also keeps a chant particle effect in step with the chant state. Damage
 * arrives through damage, damageNew and damageFix. These turn RGB attack and defense values into a
 * life loss via damageCalc, while recover and recoverFix add life back. OnPhotonSerializeView
 * streams the owned copy's state to the other copies in a fixed order, and setComDrive hands the
 * fighter to a computer AI when its owner disconnects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Effect;
using Girl;
using Utility;

/// <summary>
/// Many flags are paired with a previous-frame copy, such as m_bPreChant, m_bPreDeath and
/// m_bPreDamageTilt. Update compares the two so that an animation or effect starts only on the
/// frame the value flips.
/// </summary>
public class GirlObject : Utility.Behaviour
{
	/// <summary>
	/// These six serialized floats only mirror the main and summed defense colors. Update writes
	/// them when cDefine.Debug is set; nothing reads them back.
	/// </summary>
	[SerializeField]
	private float	_MainR;
	[SerializeField]
	private float	_MainG;
	[SerializeField]
	private float	_MainB;
	[SerializeField]
	private float	_DefenseR;
	[SerializeField]
	private float	_DefenseG;
	[SerializeField]
	private float	_DefenseB;

	public bool ForceCardLock{get {return _ForceCardLock;} set {_ForceCardLock = value;}}
	public bool ForceEnterLock{get {return _ForceEnterLock;} set {_ForceEnterLock = value;}}
	/// <summary>
	/// GetComponent runs on every access and can return null, so callers check the result before
	/// use.
	/// </summary>
	public GirlModel GirlModel {get {return this.GetComponent<GirlModel>();}}
	private bool				m_bPlayer = false;
	private GirlData			m_GirlData;
	private ColorRGB			m_StandbyColor;
	private ColorRGB			m_DefenseColor;
	private ColorRGB			m_DefenseSubColor;
	private ColorRGB			m_DefenseViewColor;
	private ColorRGB			m_ChantColor;
	private String				m_PlayerName;
	private String				m_Status;
	private String				m_RGBStat;
	private bool				m_bViewRGB;

	private String				m_PreStatus;

	/// <summary>
	/// m_fLife is the real life value, kept between 0 and 1000. m_fDamageLife trails it for
	/// display: it drains towards m_fLife while the damage calculator reports a decrease, and it is
	/// snapped up whenever it falls below m_fLife.
	/// </summary>
	private float				m_fPreLife;
	private float				m_fLife;
	private bool				m_bDeath;
	private bool				m_bPreDeath;
	private float				m_fDamageLife;

	private bool				m_bPreChant = false;
	private bool				m_bChant;
	private bool				m_bChantCancel = false;
	private int					m_nPlayerIndex = 0;
	private bool				m_ChantAction;
	private CardEffectSystem	m_CardEffectSystem;
	private GirlParam			m_GirlParam;
	private GirlEvent			m_GirlEvent;
	private bool				m_bDamagedRed = false;
	private bool				m_bDamagedGreen = false;
	private bool				m_bDamagedBlue = false;
	private bool				m_bPreDamageTilt = false;
	private bool				m_bDamageTilt = false;
	private bool				m_bDamageBig = false;
	private GirlAnimation		m_Animation;
	private Vector3				m_vPrePosition;
	private float				m_fTimeTilt;
	private float				m_fAttackRate;
	private float				m_fDefenseRate;
	private float				m_fSpeedRate;
	private CardParam			m_StackCardParam;

	private GameObject			m_IndicatorRGB;
	private GameObject			m_IndicatorStatus;
	private GameObject			m_IndicatorName;
	private EffectParticleBridge	m_ChantEffect = null;

	private LifeDamageCalc		_lifeDamageCalc;
	private GirlRecvSystem		m_RecvSystem;
	private GirlSendSystem		m_SendSystem;

	private bool _ForceCardLock = false;
	private bool _ForceEnterLock = false;

	/// <summary>
	/// Counts seconds while ForceCardLock is set, so Update can release a lock that has lasted more
	/// than 50 seconds.
	/// </summary>
	private float				m_fPauseTimeLimit;

	/// <summary>
	/// Update calls m_ComAI.update only while m_bComDrive is true, and setComDrive creates the AI
	/// before setting that flag.
	/// </summary>
	private bool				m_bComDrive = false;
	private ComAI				m_ComAI = null;

	public int					m_nHandId = 0;

	// Use this for initialization
	void Awake()
	{
		// Initialize, which reads the Photon instantiation data, runs from Awake only when this
		// global flag is false.
		if( !SingletonMonoBehaviour<GlobalSpace>.Instance.NativeInstantiate )
		{
			Initialize();
		}

		m_bViewRGB = false;
		m_GirlData = new GirlData();
		m_StandbyColor = new ColorRGB();
		m_DefenseColor = new ColorRGB();
		m_DefenseSubColor = new ColorRGB();
		m_DefenseViewColor = new ColorRGB();
		m_ChantColor = new ColorRGB();

		m_fLife = 0;
		m_fPreLife = 0;
		m_fDamageLife = 0;

		m_CardEffectSystem = new CardEffectSystem();
		m_GirlParam = new GirlParam();
		m_GirlEvent = new GirlEvent();
		m_RecvSystem = new GirlRecvSystem();
		m_Animation = new GirlAnimation();
		_lifeDamageCalc = new LifeDamageCalc();
		GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_WAIT, this);

		m_bChantCancel = false;
		m_bPreDamageTilt = false;
		m_bDamageTilt = false;
		m_bDamagedRed = false;
		m_bDamagedGreen = false;
		m_bDamagedBlue = false;

		m_bComDrive = false;

		m_ComAI = null;
	}

	public override void Initialize()
	{
		base.Initialize();

		if (photonView.instantiationData != null)
		{
			// Slot 0 of the instantiation data is taken as the player index. Update does nothing
			// until that index is nonzero.
			m_nPlayerIndex = (int)photonView.instantiationData[0];
		}
	}

	private void OnDestroy()
	{		
		UnityEngine.Debug.Log(" GirlObject OnDestroy");
		// Deregistration is skipped when the GlobalSpace singleton reports no instance.
		if( SingletonMonoBehaviour<GlobalSpace>.IsInstance)
			SingletonMonoBehaviour<GlobalSpace>.Instance.removeGirl(this);
	}

	public bool ViewRGB
	{
		get
		{
			return m_bViewRGB;
		}

		set
		{
			m_bViewRGB = value;
		}
	}

	public GirlAnimation Animation
	{
		get
		{
			return m_Animation;
		}
	}

	public GirlData GirlData
	{
		get
		{
			return m_GirlData;
		}	
	}

	public void setStandbyColor( ColorRGB color )
	{
		m_StandbyColor = color;
	}

	public ColorRGB getStandbyColor()
	{
		return m_StandbyColor;
	}

	public void setLayer( int layer )
	{
	}

	// Use this for initialization
	void Start ()
	{
		// Life and the trailing damage life both start at getMaxLife (1000), so the bar begins
		// full and not dead.
		GirlModel.PlayerIndex = m_nPlayerIndex;
		// life setting
		m_fPreLife = m_fLife = getMaxLife();
		m_fDamageLife = getMaxLife();
		m_bPreDeath = m_bDeath = false;

		Vector3 pos;
		pos = transform.GetChild(0).localPosition;
		transform.GetChild(0).localPosition = pos;

		pos = transform.GetChild(1).localPosition;
		transform.GetChild(1).localPosition = pos;

		pos = transform.GetChild(2).localPosition;
		transform.GetChild(2).localPosition = pos;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The send system is built once the player index becomes nonzero, through instantiation
		// data or setPlayerName. Until then the early return skips all per-frame logic.
		if( m_nPlayerIndex != 0 && m_SendSystem == null )
		{
			m_SendSystem = new GirlSendSystem(m_nPlayerIndex);
		}
		if( m_SendSystem == null )
		{
			return;
		}

		if( cDefine.Debug )
		{
			this._MainR = this.getMainColor().getR();
			this._MainG = this.getMainColor().getG();
			this._MainB = this.getMainColor().getB();
			this._DefenseR = this.getSumDefenseColor().getR();
			this._DefenseG = this.getSumDefenseColor().getG();
			this._DefenseB = this.getSumDefenseColor().getB();
		}

		// 時間制限立たせ
		if( this.ForceCardLock )
		{
			// Example: if the lock stays on for about 3000 frames at 60 fps, the timer passes 50
			// and the lock is forced off.
			m_fPauseTimeLimit += Time.deltaTime;
			if( m_fPauseTimeLimit > 50f )
			{
				UnityEngine.Debug.Log("aleart! GirlObject UnLock");
				m_fPauseTimeLimit = 0;
				this.ForceCardLock = false;
			}
		}
		else
		{
			m_fPauseTimeLimit = 0;
		}

		_lifeDamageCalc.Update();
		if( _lifeDamageCalc.IsDec() )
		{
			// The trailing life drains at 1500 per second. After a drop from 1000 to 600, it
			// reaches 600 in about 0.27 s. The check just below stops it undershooting m_fLife.
			m_fDamageLife -= 1500f * Time.deltaTime;
		}

		// Requests the death animation only on the frame m_bDeath turns true, not on every frame
		// while dead.
		if( m_bDeath && m_bDeath != m_bPreDeath )
		{
			GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_DEATH, this);
		}
		m_bPreDeath = m_bDeath;

		if( m_fDamageLife < m_fLife )
		{
			_lifeDamageCalc.SetNone();
			m_fDamageLife = m_fLife;
		}

		if( m_bComDrive )
		{
			m_ComAI.update();
		}

		// GirlParam is cleared and rebuilt every frame, so flags such as sturdy or protect reflect
		// the current card effects. GirlEvent is reset only after the card effects and receive
		// system have run, so whatever damage calls recorded since the last frame is available to
		// them first.
		m_Animation.Update(this);
		m_GirlParam.reset();
		m_GirlParam.Update(this);
		m_CardEffectSystem.Update(this);
		m_RecvSystem.Update(this);
		m_GirlEvent.reset();

		// ネットワークパラメータのやりとり
		if( IsMine )
		{
			// Only the owned copy reads rates and chant state locally. Remote copies get the same
			// fields from OnPhotonSerializeView.
			m_fAttackRate = getRecvSystem().m_NetworkParam.m_AttackRateR;
			m_fDefenseRate = getRecvSystem().m_NetworkParam.m_DefenseRateR;
			m_fSpeedRate = getRecvSystem().m_NetworkParam.m_RateTime;
			CardParam param = getStackCardParam();
			// Chanting lasts as long as a stacked card param exists. Attack-action cards glow in
			// the standby color; every other card uses its own effect color. With no stacked card,
			// any chant cancel is cleared.
			m_bChant = (param != null);
			if( param != null )
			{
				m_ChantAction = param.getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION;
				if( m_ChantAction )
				{
					m_ChantColor.setR(getStandbyColor().getR());
					m_ChantColor.setG(getStandbyColor().getG());
					m_ChantColor.setB(getStandbyColor().getB());
				}
				else
				{
					m_ChantColor.setR(param.getEffectColor().getR());
					m_ChantColor.setG(param.getEffectColor().getG());
					m_ChantColor.setB(param.getEffectColor().getB());
				}
			}
			else
			{
				setChantCancel(false);
			}
		}


		// The per-color damage flags are set by damage(ActionData) and stay readable until the
		// next Update clears them here.
		this.m_bDamagedRed = this.m_bDamagedGreen = this.m_bDamagedBlue = false;

		// 死亡したのでカードを全部消去
		if( getLife() <= 0 )
		{
			// At zero life every card effect is cleared, the chant is flagged as cancelled and the
			// chant particle is destroyed. The cancel flag then triggers the cancel animation just
			// below.
			m_CardEffectSystem.clearAllCardEffect(this);

			// ダメージによるチャントをキャンセル
			setChantCancel(true);

			// エフェクト停止
			if( m_ChantEffect != null )
			{
				UnityEngine.GameObject.Destroy(m_ChantEffect.gameObject);
				m_ChantEffect = null;
			}
		}
		
		// ダメージを受けてチャントに失敗
		if( isChantCancel() )
		{
			GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_CHANT_CANCEL, this);
		}

		if( m_bChant )
		{
			// チャント中
		}
		else
		{
			// チャントキャンセル中
			if( m_ChantEffect != null )
			{
				// When not chanting, any leftover chant effect is removed. This covers remote
				// copies whose m_bChant was turned off by the stream.
				UnityEngine.GameObject.Destroy(m_ChantEffect.gameObject);
				m_ChantEffect = null;
			}
		}

		if( m_bChant && m_bPreChant != m_bChant )
		{
			// On the frame chanting starts, any old effect is destroyed first so only one exists.
			// A new one is then chosen by card kind; its sound plays only for the local player,
			// and it is tinted with the chant color.
			GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_CHANT, this);

			// エフェクト停止
			if( m_ChantEffect != null )
			{
				UnityEngine.GameObject.Destroy(m_ChantEffect.gameObject);
				m_ChantEffect = null;
			}

			// チャントエフェクトスタート
			EffectParticleBridge eb = null;
			if( m_ChantAction )
			{
				eb = EffectActionChantBridge.Instantiate();
			}
			else
			{
				eb = EffectStatusChangeBridge.Instantiate();
			}
			eb.transform.position = transform.position;
			if( SingletonMonoBehaviour<GlobalSpace>.Instance.isLocal(getPlayerIndex()) )
			{
				eb.playSound(m_ChantAction);
			}
			eb.Color_Red = m_ChantColor.getFloatR();
			eb.Color_Green = m_ChantColor.getFloatG();
			eb.Color_Blue = m_ChantColor.getFloatB();
			eb.setLayer(gameObject.layer);
			eb.initialize();
			m_ChantEffect = eb;
		}

		// チャント中
		if( m_ChantEffect != null )
		{
			// The tint is reapplied every frame because m_ChantColor can change mid-chant, either
			// from the stacked card or from the stream.
			EffectParticleBridge eb = m_ChantEffect;
			eb.Color_Red = m_ChantColor.getFloatR();
			eb.Color_Green = m_ChantColor.getFloatG();
			eb.Color_Blue = m_ChantColor.getFloatB();
		}

		m_bPreChant = m_bChant;

		if( m_bDamageTilt )
		{
			if( m_bDamageTilt != m_bPreDamageTilt )
			{
				// When the shake begins, the resting position is saved and a 1-second timer
				// starts. The damage animation is skipped if the girl is already dead.
				m_vPrePosition = transform.position;
				m_fTimeTilt = 1.0f;

				if( !m_bDeath )
				{
					if( m_bDamageBig )
					{
						GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_DAMAGE01, this);
					}
					else
					{
						GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_DAMAGE, this);
					}
				}
			}

			// Each frame the girl is placed at a random offset from the saved position, within
			// ±1.5 on x and y, or ±2.5 for big hits. When the timer drops below 0 she goes back to
			// the saved position.
			Vector3 pos = m_vPrePosition;
			float tilt = 1.5f;
			if( m_bDamageBig )
			{
				tilt = 2.5f;
			}
			pos.x += UnityEngine.Random.Range(-tilt, tilt);
			pos.y += UnityEngine.Random.Range(-tilt, tilt);
			transform.position = pos;
			m_fTimeTilt -= Time.deltaTime;
			if( m_fTimeTilt < 0 )
			{
				m_bDamageTilt = false;
				transform.position = m_vPrePosition;
			}
		}
		else
		{

		}
		m_bPreDamageTilt = m_bDamageTilt;

		// When the synced status string changes and this girl is the enemy shown in the active sub
		// camera, the background refreshes its enemy card-effect view. The count and ≥0 checks
		// keep the list index in range.
		if( m_PreStatus != m_Status
			&& SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count > SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera
			&& SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera >= 0
			&& SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera].getPlayerIndex() == getPlayerIndex() )
		{
			SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().viewEnemyCardEffect(getPlayerIndex(), true, true, false);
		}

		
		m_PreStatus = m_Status;
		if( IsMine )
		{
			// On the owned copy the status is rebuilt as one card ID per line. For example, IDs 12
			// and 7 give "12\r\n7\r\n". Remote copies receive this string through the stream.
			m_Status = String.Empty;
			for( int i = 0; i < getCardEffectSystem().getListEffect().Count; ++i )
			{
				m_Status = m_Status + getCardEffectSystem().getListEffect()[i].getCardParam().getId()+ "\r\n";
			}
		}
	}

	public void setStackCardParam( CardParam param )
	{
		m_StackCardParam = param;
	}
	public CardParam getStackCardParam()
	{
		return m_StackCardParam;
	}

	public String getStatus()
	{
		return m_Status;
	}

	/// <summary>
	/// Splitting on '\r' and '\n' separately leaves empty entries. "12\r\n7\r\n" yields "12", "",
	/// "7", "", "", so callers must skip empty strings. A null status gives an empty list.
	/// </summary>
	public List<String> getStatusList()
	{
		List<String> list = new List<string>();
		list.Clear();
		char[] skip = new char[]{ '\r', '\n' };
		if( m_Status != null )
		{
			String[] strData = m_Status.Split(skip);
			foreach( String str in strData )
			{
				list.Add(str);
			}
		}

		return list;
	}

	/// <summary>
	/// Does nothing once the game is in the end-result state. Otherwise it rebuilds this girl's
	/// card effects from the synced status IDs, so they exist in the local effect system, and then
	/// starts the AI. Convert.ToInt32 throws on a non-numeric entry.
	/// </summary>
	public void setComDrive(bool forceStrong)
	{
		if( SingletonMonoBehaviour<GlobalSpace>.Instance.m_GameEngine.getGameState() == GameEngine.eGameState.kSTATE_END_RESULT )
		{
			return;
		}

		List<String> list = this.getStatusList();
		foreach( String str in list )
		{
			if( str != String.Empty )
			{
				int id = Convert.ToInt32(str);
				CardParam param = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( id );
				this.pushCardEffect(param.getCardEffect(), this.getPlayerIndex());
			}
		}
		m_bComDrive = true;
		m_ComAI = new ComAI();
		m_ComAI.setGirlObject(this, forceStrong);
	}

	public bool isDamagedRed()
	{
		return m_bDamagedRed;
	}
	public bool isDamagedGreen()
	{
		return m_bDamagedGreen;
	}
	public bool isDamagedBlue()
	{
		return m_bDamagedBlue;
	}

	public CardEffectSystem getCardEffectSystem()
	{
		return m_CardEffectSystem;
	}

	public void pushCardEffect( CustomCardEffect effect, int playerIndex )
	{
		if( effect != null )
		{
			// The effect is cloned so each girl owns a separate instance. The clone is added to
			// the background list only if the push succeeds and this girl has the local player
			// girl's index.
			CustomCardEffect e = effect.Clone();
			if( m_CardEffectSystem.pushEffect(e, this) )
			{
				// リストへの描画登録
				// girl確定
				if( this.getPlayerIndex() == SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() )
				{
					SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().addCardEffect(e);
				}
            }
		}
	}
	/// <summary>
	/// Only the background display list is changed; m_CardEffectSystem is left untouched.
	/// </summary>
	public void removeCardEffect( CustomCardEffect effect, int playerIndex )
	{
		// 実際いらないけど一応
		if( this.getPlayerIndex() == SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() )
		{
			SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().removeCardEffect(effect);
		}
	}
	public GirlParam getGirlParam()
	{
		return m_GirlParam;
	}
	public GirlRecvSystem getRecvSystem()
	{
		return m_RecvSystem;
	}
	public GirlSendSystem getSendSystem()
	{
		return m_SendSystem;
	}

	public bool isMine()
	{
		return IsMine;
	}
	
	public bool isChant()
	{
		return m_bChant;
	}
	public bool isChantCancel()
	{
		return m_bChantCancel;
	}
	public void setChantCancel( bool cancel )
	{
		m_bChantCancel = cancel;
	}

	/// <summary>
	/// Setting a nonzero index here also lets Update create the send system and begin per-frame
	/// work.
	/// </summary>
	public void setPlayerName( string name, int index )
	{
		m_PlayerName = name;
		m_nPlayerIndex = index;
	}

	public String getPlayerName()
	{
		return m_PlayerName;
	}

	public int getPlayerIndex()
	{
		return m_nPlayerIndex;
	}

	public void setPlayer(bool flg)
	{
		m_bPlayer = flg;
	}



	public void setPosition( float x, float y, float z )
	{
		Vector3 pos = new Vector3(x, y, z);
		transform.localPosition = pos;
	}

	public void setRotate( float rad )
	{
		// The value is passed to Quaternion.Euler, so it is read as degrees around the Y axis.
		Quaternion rot = Quaternion.Euler(0, rad, 0);
		transform.localRotation = rot;
	}

	public void setMainRGB( ColorRGB color )
	{
		this.GirlData.SetMainColor(color);
		GirlModel model = GirlModel;
		if( model != null )
		{
			model.setGirlData(this.GirlData, false);
		}
	}

	public void setMainSubRGB( ColorRGB color )
	{
		this.GirlData.MainSubColor.setR(color.getR());
		this.GirlData.MainSubColor.setG(color.getG());
		this.GirlData.MainSubColor.setB(color.getB());
		GirlModel model = GirlModel;
		if( model != null )
		{
			model.setGirlData(this.GirlData, false);
		}

	}

	public ColorRGB getMainColor()
	{
		return this.GirlData.GetMainColor;
	}
	
	public void setDefenseColor(ColorRGB color)
	{
		m_DefenseColor = color;
		m_DefenseColor.clamp();
	}
	public void setDefenseSubColor(ColorRGB color)
	{
		m_DefenseSubColor = color;
		m_DefenseSubColor.clamp();
	}
	public ColorRGB getSumDefenseColor()
	{
		ColorRGB rgb = new ColorRGB();
		rgb.setR( m_DefenseColor.getR() + m_DefenseSubColor.getR() );
		rgb.setG( m_DefenseColor.getG() + m_DefenseSubColor.getG() );
		rgb.setB( m_DefenseColor.getB() + m_DefenseSubColor.getB() );
		rgb.clamp();
		return rgb;
	}
	/// <summary>
	/// Returns the clamped sum of main and sub defense, scaled per channel by GirlParam's defense
	/// rates. The result is written into the m_DefenseViewColor field, which is then returned.
	/// </summary>
	public ColorRGB getDefenseColor()
	{
		ColorRGB rgb = new ColorRGB();
		rgb.setR( m_DefenseColor.getR() + m_DefenseSubColor.getR() );
		rgb.setG( m_DefenseColor.getG() + m_DefenseSubColor.getG() );
		rgb.setB( m_DefenseColor.getB() + m_DefenseSubColor.getB() );
		rgb.clamp();
		m_DefenseViewColor.setR( rgb.getR() * getGirlParam().getRedDefenseRate() );
		m_DefenseViewColor.setG( rgb.getG() * getGirlParam().getGreenDefenseRate() );
		m_DefenseViewColor.setB( rgb.getB() * getGirlParam().getBlueDefenseRate() );
		return m_DefenseViewColor;
	}
	public float getMaxLife(){ return 1000f; }
	public float getLife(){ return m_fLife; }
	public float getDamageLife(){ return m_fDamageLife; }

	public GirlEvent getEvent()
	{
		return m_GirlEvent;
	}

	/// <summary>
	/// Clamps life into [0, 1000] and sets death at 0. Raising life later never clears m_bDeath.
	/// </summary>
	public void setLife( float life )
	{
		if( life > getMaxLife() )
		{
			life = getMaxLife();
		}
		if( life <= 0 )
		{
			life = 0;
		}
		m_fLife = life;
		if( m_fLife <= 0 )
		{
			m_bDeath = true;
		}
	}

	public bool isDeath()
	{
		return m_bDeath;
	}

	/// <summary>
	/// Computes atk·AttackBufRate / max(1, (def·DefenseBufRate + α) / α), with all factors taken
	/// from the system parameters. Example: with both buf rates at 1 and α = 100, atk 200 against
	/// def 100 gives work 2 and damage 100. Def 0 gives work 1, so the full attack lands. The floor
	/// at 1 means low or negative defense never raises damage.
	/// </summary>
	public float damageCalc( float atkValue, float defValue )
	{
		float atk = atkValue * SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_fAttackBufRate;
		float def = defValue * SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_fDefenseBufRate;

		float	work = (def + SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_fAlphaCoefficient) / SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_fAlphaCoefficient;
		if( work <= 1 )
		{
			work = 1;
		}

		return atk / work;
	}

	/// <summary>
	/// Returns early unless this is the owned copy. It records the attacker and the damage event
	/// and spawns the damage display, but it never changes m_fLife.
	/// </summary>
	public void damagePrimitive( float damage, CutinEffectData cutinData, bool bCutin, int cutinNo )
	{
		// ローカルでしか動作しない
		if( !isMine() )
		{
			return;
		}

		// ダメージの制限
		damage = UnityEngine.Mathf.Floor(damage);

		if( damage > 0 )
		{
			m_GirlEvent.m_nAttackPlayerIndex = cutinData.getSendPlayerIndex();
			m_GirlEvent.m_bDamaged = true;
			CustomCardEffect card = m_CardEffectSystem.findCardEffect( getRecvSystem().m_NetworkParam.m_nCardId );
			if( card != null )
			{
				// Marks the card effect whose ID is in the received network params as having taken
				// damage.
				card.setTimeDamage();
			}
		}

		if( m_fLife > 0 && bCutin )
		{
			#region "up"
			if( damage > 0 )
			{
				// The eight slots hold the effect color's r, g and b, the damage text, the player
				// index, the sound type, the damage value and the cutin number. They are passed to
				// DamageBridge.Instantiate in that order.
				object[] objParams = new object[8];
				CardParam param = SingletonMonoBehaviour<CardDatabase>.Instance.getCard(cutinData.getCardId());
				Color color = param.getEffectColor().convertColor();
				objParams[0] = color.r;
				objParams[1] = color.g;
				objParams[2] = color.b;
				objParams[3] = Convert.ToString(damage);
				objParams[4] = getPlayerIndex();
				// Damage was floored above, so 400 or more counts as big. Big hits also widen the
				// damage shake.
				if( damage > 399.9f )
				{
					objParams[5] = (int)DamageBridge.eSoundType.kBig;	// 置きっ放しでもOK
					m_bDamageBig = true;
				}
				else
				{
					objParams[5] = (int)DamageBridge.eSoundType.kSmall;	// 瞬間消滅
					m_bDamageBig = false;
				}
				objParams[6] = damage;
				objParams[7] = cutinNo;	// カットイン番号
				DamageBridge.Instantiate(objParams);
			}
			else
			{
				// Zero or negative damage shows white with the protect sound and a value of 0.
				object[] objParams = new object[8];
				CardParam param = SingletonMonoBehaviour<CardDatabase>.Instance.getCard(cutinData.getCardId());
				Color color = param.getEffectColor().convertColor();
				objParams[0] = 1f;
				objParams[1] = 1f;
				objParams[2] = 1f;
				objParams[3] = Convert.ToString(damage);
				objParams[4] = getPlayerIndex();
				objParams[5] = (int)DamageBridge.eSoundType.kProtect;	// 何もしない
				objParams[6] = 0f;
				objParams[7] = cutinNo;	// カットイン番号
				DamageBridge.Instantiate(objParams);
			}
			#endregion
		}
	}

	// True: 耐えた
	public bool damageExecute( float damage )
	{
		// ローカルでしか動作しない
		if( !isMine() )
		{
			return false;
		}

		m_bDamageTilt = true;

		// 揺さぶり前比較用変数保存
		float preLife = m_fLife;
		m_fPreLife = preLife;

		// ダメージ後の頑張り判定用
		bool bStrong = false;

		if( damage > 0 )
		{
			_lifeDamageCalc.SetDamage();
		}
		m_fLife -= damage;
		if( m_fLife <= 0 )
		{
			if( getRecvSystem().m_NetworkParam.m_Strong && preLife > 1f )
			{
				bStrong = true;
				StrongBridge.Instantiate();
				CustomCardEffect c = m_CardEffectSystem.findCardEffect( getRecvSystem().m_NetworkParam.m_nCardId);
				if( c != null )
				{
					// トリガー回数を減らす
					c.setTimeTrigger();
				}

				m_fLife = 1f;
			}
			else
			{
				m_fLife = 0;
			}

			if( m_fLife <= 0 )
			{
				m_bDeath = true;
			}
		}
		return bStrong;
	}
	// カードエフェクト系でうまく遮断できた場合
	public void protectExecute()
	{
		GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_PROTECT, this);
	}
	// ダメージ固定
	// cutinData cutinData, bool cutin
	public void damageFix(CutinEffectData cutinData, bool cutin, int cutinNo)
	{
		// Example: a fix rate of 0.25 gives 1000 × 0.25 = 250 damage before flooring.
		float damage = getMaxLife() * cutinData.getFixDamageRate();
		damagePrimitive( damage, cutinData, cutin, cutinNo );
	}
	// ダメージ割合
	// cutinData cutinData, bool cutin
	public void damageNew(CutinEffectData cutinData, bool cutin, int cutinNo)
	{
		Debug.Log("=======================================");
		Debug.Log("  SendPlayerIndex:" + cutinData.getSendPlayerIndex());
		Debug.Log("  PlayerIndex:" + getPlayerIndex());
		Debug.Log("  DefenseRate:" + getRecvSystem().m_NetworkParam.m_DefenseRateR);
		Debug.Log("  StatusR:" + cutinData.getStatusR());
		Debug.Log("  PowerR:" + cutinData.getPowerR());
		Debug.Log("  DefenseR:" + getDefenseColor().getR());
		Debug.Log("  StatusG:" + cutinData.getStatusG());
		Debug.Log("  PowerG:" + cutinData.getPowerG());
		Debug.Log("  DefenseG:" + getDefenseColor().getG());
		Debug.Log("  StatusB:" + cutinData.getStatusB());
		Debug.Log("  PowerB:" + cutinData.getPowerB());
		Debug.Log("  DefenseB:" + getDefenseColor().getB());
		Debug.Log("=======================================");
		// 相手(送信側)からのパラメータ
		float atk = cutinData.getStatusR() * cutinData.getPowerR();
		float def = getDefenseColor().getR() * getRecvSystem().m_NetworkParam.m_DefenseRateR;
		float r = damageCalc(atk, def );

		atk = cutinData.getStatusG() * cutinData.getPowerG();
		def = getDefenseColor().getG() * getRecvSystem().m_NetworkParam.m_DefenseRateR;
		float g = damageCalc(atk, def );

		atk = cutinData.getStatusB() * cutinData.getPowerB();
		def = getDefenseColor().getB() * getRecvSystem().m_NetworkParam.m_DefenseRateR;
		float b = damageCalc(atk, def );

		float damage = r+g+b;
		damagePrimitive( damage, cutinData, cutin, cutinNo );
	}
	// 即時回復
	// cutinData cutinData, bool cutin
	public void recover(CutinEffectData cutinData, bool cutin)
	{
		if( m_bDeath )
		{
			return;
		}

		// 相手(送信側)からのパラメータ
		float val = cutinData.getStatusR() / 255.0f;
		float rate = cutinData.getRecoverR();
		float r = val * rate * getMaxLife();

		val = cutinData.getStatusG() / 255.0f;
		rate = cutinData.getRecoverG();
		float g = val * rate * getMaxLife();

		val = cutinData.getStatusB() / 255.0f;
		rate = cutinData.getRecoverB();
		float b = val * rate * getMaxLife();

		float recover = r+g+b;
		m_fLife += recover;

		if( m_fLife > 1000 )
		{
			m_fLife = 1000;
		}
	}
	public void recoverFix(CutinEffectData cutinData, bool cutin)
	{
		if( m_bDeath )
		{
			return;
		}

		// A negative recover rate lowers life, but never below 1, so this path cannot kill. Any
		// drop starts the trailing-life drain, e.g. life 300 with rate −0.5 ends at 1.
		float rec = getMaxLife() * cutinData.getRecoverRate();
		float prev = m_fLife;
		m_fLife += rec;

		if( m_fLife > 1000 )
		{
			m_fLife = 1000;
		}
		if( m_fLife < 1f)
		{
			m_fLife = 1f;
		}

		if( m_fLife < prev )
		{
			_lifeDamageCalc.SetDamage();
		}
	}
	public void damage( ActionData actData )
	{
		// Sturdy is decided before any damage or healing, and only when life is above 1.1. Such a
		// hit leaves her at 1 instead of 0.
		bool bSturdy = false;
		if( getGirlParam().isSturdy()
		 	&& getLife() > 1.1f )
		{
			bSturdy = true;
		}
		float damage = 0f;
		float pow = 1.0f;
		// An active send effect raises red attack by its damage rate and zeroes blue attack.
		// Instead of blue damage, it heals max life × its recover rate through setLife, which caps
		// the result at 1000.
		if( getGirlParam().isSend() )
		{	// 頑張ってます
			CardEffectSand s = getCardEffectSystem().findSend();
			if( s != null )
			{
				pow += s.getDamageRate();
			}
		}
		float percent = 1.0f;
		// A protect flag zeroes its channel after damageCalc, and negative channel results are
		// clamped to 0 first.
		if( getGirlParam().isProtectRed() )
		{
			percent = 0;
		}
		float red = actData.getAttackColor().getR() * pow;
		float redDef = getDefenseColor().getR();
		float r = damageCalc(red, redDef);
		if( r < 0 )
		{
			r = 0;
		}
		r = r * percent;
		percent = 1.0f;
		if( getGirlParam().isProtectGreen() )
		{
			percent = 0;
		}
		float g = damageCalc(actData.getAttackColor().getG(), getDefenseColor().getG());
		if( g < 0 )
		{
			g = 0;
		}
		g *= percent;

		float bluePow = 1.0f;
		if( getGirlParam().isSend() )
		{
			bluePow = 0f;
			CardEffectSand s = getCardEffectSystem().findSend();
			if( s != null )
			{
				setLife( getLife() + getMaxLife() * s.getRecoverRate() );	// ダメージなしのため、回復
			}
		}
		percent = 1.0f;
		if( getGirlParam().isProtectBlue() )
		{
			percent = 0;
		}
		float b = damageCalc(actData.getAttackColor().getB() * bluePow, getDefenseColor().getB());
		if( b < 0 )
		{
			b = 0;
		}
		b *= percent;

		if( r > 0 )
		{
			m_bDamagedRed = true;
		}
		if( g > 0 )
		{
			m_bDamagedGreen = true;
		}
		if( b > 0 )
		{
			m_bDamagedBlue = true;
		}

		damage = r + g + b;
		// The summed damage is floored, so for example 0.9 becomes 0 and records no damage event.
		damage = UnityEngine.Mathf.Floor(damage);

		if( damage > 0 )
		{
			m_GirlEvent.m_nAttackPlayerIndex = actData.getPlayerIndex();
			m_GirlEvent.m_bDamaged = true;
		}
		// ダメージ表記
		if( m_fLife > 0 )
		{
			// The damage popup and shake are shown only if she was alive before this hit is
			// subtracted.
			GameObject obj = Utility.Instantiate.Create("Prefab/Game/CanvasDamagePrefab");
			obj.GetComponent<GirlDamage>().m_nPlayerIndex = this.getPlayerIndex();
			obj.GetComponent<GirlDamage>().initialize(damage);
			obj.GetComponent<GirlDamage>().setLayerParent(gameObject);
			if( damage > 0 )
			{
				m_bDamageTilt = true;
			}
		}

		m_fLife -= damage;

		// Example: life 50 and damage 80 gives −30, which becomes 0, or 1 if sturdy. Only a true
		// zero sets death.
		if( m_fLife < 0 )
		{
			m_fLife = 0f;
			if( bSturdy )
			{
				m_fLife = 1.0f;
			}
		}
		if( m_fLife <= 0 )
		{
			m_bDeath = true;
		}

		// 攻撃を受けて死んだときのカードエフェクト
		CardEffectGeneral ceg = getCardEffectSystem().findDamageDead(CardEffectGeneral.eColorType.kCOLOR_RED);
		if( ceg != null )
		{
			ceg.OnDamage(actData);
		}
		ceg = getCardEffectSystem().findDamageDead(CardEffectGeneral.eColorType.kCOLOR_GREEN);
		if( ceg != null )
		{
			ceg.OnDamage(actData);
		}
		ceg = getCardEffectSystem().findDamageDead(CardEffectGeneral.eColorType.kCOLOR_BLUE);
		if( ceg != null )
		{
			ceg.OnDamage(actData);
		}
		ceg = getCardEffectSystem().findDamageDead(CardEffectGeneral.eColorType.kCOLOR_WHITE);
		if( ceg != null )
		{
			ceg.OnDamage(actData);
		}
	}
	public void addEmotionParam( CardParam param )
	{
		m_GirlData.TunderePoint += param.getTunderePoint();
		m_GirlData.OzyousamaPoint += param.getOzyousamaPoint();
		m_GirlData.YanderePoint += param.getYanderePoint();
		m_GirlData.MukuPoint += param.getMukuPoint();

		GirlModel model = GirlModel;
		if( model != null )
		{
			// isLocal defaults to true when no GlobalSpace singleton exists, so changeForm still
			// gets a value.
			bool isLocal = true;
			if( SingletonMonoBehaviour<GlobalSpace>.IsInstance)
				isLocal = SingletonMonoBehaviour<GlobalSpace>.Instance.isLocal(getPlayerIndex());
			model.changeForm(m_GirlData, isLocal);
		}
	}

	public float getAttackRate()
	{
		return m_fAttackRate;
	}
	public float getDefenseRate()
	{
		return m_fDefenseRate;
	}
	public float getSpeedRate()
	{
		return m_fSpeedRate;
	}
	private void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
		// Every pause is released for any disconnect. Only when the owner of this view leaves is
		// its own pause lifted and control passed to a forced-strong AI.
		Debug.Log("PlayerID:"+ player.ID + "  OwnerID:" + photonView.ownerId);
		GameServer gameServer = SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer();
		gameServer.forceUnPauseAll();
		if(photonView.ownerId == player.ID)
		{
			Debug.Log("Disconnect PlayerIndex:" + getPlayerIndex());
			gameServer.forceUnPause(getPlayerIndex());
			setComDrive(true);
        }
    }

	#region "rpc motion"
//----------------------------------------
//
// 送信 motion
//
//----------------------------------------
	[PunRPC]
	public void rpcMotionAttack()
	{
		// 攻撃（リコッタ、リーンフィールド）
		GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_ATTACK, this);
	}

	[PunRPC]
	public void rpcMotionDressUp()
	{
		// ドレスアップ
		GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_DRESS_UP, this);
	}

	[PunRPC]
	public void rpcMotionGetPassiv()
	{
		// パッシブ取得
		PassivGetBridge obj = PassivGetBridge.Instantiate();
		obj.transform.position = transform.position;
		obj.setLayer(gameObject.layer);

		GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_GET_PASSIV, this);
	}

	public void motionAttack()
	{
		// RPCs are sent by method name, so renaming a [PunRPC] method without changing these
		// strings breaks the call.
		CallRPC( "rpcMotionAttack" );
	}

	public void motionDressUp()
	{
		CallRPC( "rpcMotionDressUp" );
	}
	public void motionGetPassiv()
	{
		CallRPC( "rpcMotionGetPassiv" );
	}
	#endregion "rpc motion"

	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
		if (stream.isWriting)
        {
			// The reader must take values in exactly this order and with the same types: GirlData,
			// then 19 values. Adding, removing or reordering one shifts every later field on
			// remote copies.
			GirlData.send(stream, info);
			stream.SendNext(m_StandbyColor.getR());
			stream.SendNext(m_StandbyColor.getG());
			stream.SendNext(m_StandbyColor.getB());
			stream.SendNext(m_ChantColor.getR());
			stream.SendNext(m_ChantColor.getG());
			stream.SendNext(m_ChantColor.getB());
			stream.SendNext(m_fAttackRate);
			stream.SendNext(m_fDefenseRate);
			stream.SendNext(m_fSpeedRate);
			stream.SendNext(m_ChantAction);
			stream.SendNext(m_PlayerName);
			stream.SendNext(m_nPlayerIndex);
			stream.SendNext(m_Status);
			stream.SendNext(m_fLife);
			stream.SendNext(m_bDeath);
			stream.SendNext(m_bChant);
			stream.SendNext(m_bChantCancel);
			stream.SendNext(m_bDamageTilt);
			stream.SendNext(m_bDamageBig);
		}
		else
        {
			GirlData.recv(stream, info);
			GirlModel model = GirlModel;
			if( model != null )
			{
				// The model is refreshed from the new GirlData before the remaining fields are
				// read.
				model.setGirlData(this.GirlData, true);
			}

			m_StandbyColor.setR((float)stream.ReceiveNext());
			m_StandbyColor.setG((float)stream.ReceiveNext());
			m_StandbyColor.setB((float)stream.ReceiveNext());
			setStandbyColor(m_StandbyColor);

			m_ChantColor.setR((float)stream.ReceiveNext());
			m_ChantColor.setG((float)stream.ReceiveNext());
			m_ChantColor.setB((float)stream.ReceiveNext());

			m_fAttackRate = (float)stream.ReceiveNext();
			m_fDefenseRate = (float)stream.ReceiveNext();
			m_fSpeedRate = (float)stream.ReceiveNext();
			m_ChantAction = (bool)stream.ReceiveNext();
			m_PlayerName = (String)stream.ReceiveNext();
			m_nPlayerIndex = (int)stream.ReceiveNext();
			m_Status = (String)stream.ReceiveNext();
			float life = m_fLife;
			// When the received life is lower than before, the remote copy starts its own
			// trailing-life drain, so its bar animates the same way the owner's does.
			m_fLife = (float)stream.ReceiveNext();
			if( m_fLife < life )
			{
				this._lifeDamageCalc.SetDamage();
			}
			m_bDeath = (bool)stream.ReceiveNext();
			m_bChant = (bool)stream.ReceiveNext();
			m_bChantCancel = (bool)stream.ReceiveNext();
			m_bDamageTilt = (bool)stream.ReceiveNext();
			m_bDamageBig = (bool)stream.ReceiveNext();

		}
	}
}
