/*
 * Shows the damage effect for one girl. It is placed at her position, shows her name and the
 * damage text, and attaches a life gauge. When OnEffect runs, it spawns a small, big or protect
 * effect and applies the damage or protection to her. It is set up either from network
 * instantiation data in Initialize or locally through InitializeColor. Update keeps the gauge in
 * step with her life and plays a burst of hit sounds after OnEffect. OnEnd runs the end listeners,
 * and OnDestroy informs the game server.
 */
using Utility;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DamageBridge : Utility.Behaviour
{
	[SerializeField] private GameObject _LifeLocate = null;

	[SerializeField] private Text m_TextDamage = null;

	[SerializeField] private Text m_TextPlayer = null;

	[SerializeField]
	private Animator _Animator = null;

	private float _endTimeline = 2.3f;

	private GirlObject m_GirlObject;

	/// <summary>
	/// Adjusted copy of the color given to InitializeColor, passed on to the spawned hit or protect
	/// effect.
	/// </summary>
	private Color _color = new Color(1, 1, 1);
	/// <summary>
	/// Set by OnEffect; enables the hit-sound loop in Update.
	/// </summary>
	private bool _soundDamage;

	private int _cutinNo = -1;

	/// <summary>
	/// Layer of the girl's object, copied in InitializeColor and passed to the spawned effects.
	/// </summary>
	private int _layer;

	private LifeBridge _lifeBridge;

	public enum eSoundType
	{
		kSmall,
		kBig,
		kProtect,
	}

	/// <summary>
	/// Filled only by Initialize from data slot 6; InitializeColor does not touch it, so on the
	/// local path it keeps its default 0.
	/// </summary>
	private float _damage;
	private eSoundType _soundType;

	/// <summary>
	/// Seconds until the next hit sound, and the number of hit sounds played so far.
	/// </summary>
	private float _soundCycle;
	private int _soundCount;

	private SoundSE _se;

	/// <summary>
	/// The data is read back by Initialize, so it must follow that method's slot order.
	/// </summary>
	public static DamageBridge Instantiate( object[] data )
	{
		GameObject obj = Utility.Instantiate.Create( "Prefab/EffectDamage", data );
		return obj.GetComponent<DamageBridge>();
	}

	/// <summary>
	/// Creates the prefab without instantiation data; the caller supplies the values through
	/// InitializeColor.
	/// </summary>
	public static DamageBridge Instantiate()
	{
		var obj = Resources.Load<GameObject>("Prefab/EffectDamage");
		GameObject b = GameObject.Instantiate(obj);
		return b.GetComponent<DamageBridge>();
	}

	private void setLayer( int layer )
	{
		_layer = layer;
	}

	//--------------------------------------------------------------------------------------
	/*!
	@brief			カラーを設定
	*/
	//--------------------------------------------------------------------------------------
	void SetColor( ParticleSystem particle, Color color )
	{
		ParticleSystem.MainModule main = particle.main;
		main.startColor = color;
		
		particle.Play();
	}

	private UnityEvent _endEvent;

	/// <summary>
	/// Sets up everything OnEffect and Update use, so it must run first. When any channel is zero,
	/// the first positive of red, green and blue, in that order, sets one other channel to 0.3.
	/// Examples: (1,0,0) becomes (1,0,0.3), (0,1,0) becomes (0.3,1,0), (0,0,1) becomes (0,0.3,1)
	/// and (1,1,0) becomes (1,1,0.3). White is kept and black stays black.
	/// </summary>
	public void InitializeColor( Color color, string text, GirlObject girl, eSoundType type, int cutinNo )
	{
		_cutinNo = cutinNo;

		_endEvent = new UnityEvent();

		_color = color;

		if( _color.r > 0 && _color.g > 0 && _color.b > 0 )
		{
		}
		else if( _color.r > 0 )
		{
			_color.b = 0.3f;
		}
		else if( _color.g > 0 )
		{
			_color.r = 0.3f;
		}
		else if( _color.b > 0 )
		{
			_color.g = 0.3f;
		}

		m_TextDamage.text = text;
		m_GirlObject = girl;
		setLayer( girl.gameObject.layer );
		m_TextPlayer.text = girl.getPlayerName();

		// The effect is moved to the girl once; nothing here keeps it following her.
		this.gameObject.transform.position = girl.transform.position;

		if( SingletonMonoBehaviour<GlobalSpace>.Instance != null )
		{
			// Turns the damage cut-in camera render texture on for this girl's player index; OnEnd
			// turns it off.
			SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setCutinDamageCameraRenderTexture( true, girl.getPlayerIndex() );
		}
		_soundType = type;
		// Hit sounds stay off until OnEffect.
		_soundDamage = false;

		// A new life gauge is parented to _LifeLocate at zero local offset and labeled with the
		// girl's name; Update feeds it.
		_lifeBridge = LifeBridge.Instantiate();
		_lifeBridge.SetName( girl.getPlayerName() );
		_lifeBridge.gameObject.transform.SetParent(_LifeLocate.transform);
		_lifeBridge.gameObject.transform.localPosition = Vector3.zero;

		// 効果音
		SoundManager.Instance.createCutinDamage();
	}

	/// <summary>
	/// Reads the instantiation data in a fixed slot order: 0 to 2 are the red, green and blue
	/// floats, 3 the damage text, 4 the player index, 5 the sound type, 6 the damage and 7 the
	/// cut-in number. Each cast unboxes, so every slot must hold a value of matching type. The girl
	/// is looked up by player index, and sub cut-ins are paused for the local player until
	/// OnDestroy lifts the pause.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();

		Color color = new Color();
		color.r = (float)photonView.instantiationData[ 0 ];
		color.g = (float)photonView.instantiationData[ 1 ];
		color.b = (float)photonView.instantiationData[ 2 ];
		color.a = 1.0f;

		string damageText = (string)photonView.instantiationData[ 3 ];
		int playerIndex = (int)photonView.instantiationData[ 4 ];

		eSoundType type = (eSoundType)photonView.instantiationData[ 5 ];
		_damage = (float)photonView.instantiationData[ 6 ];
		int cutinNo = (int)photonView.instantiationData[ 7 ];

		GirlObject girlObject = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( playerIndex );

		InitializeColor( color, damageText, girlObject, type, cutinNo );
		SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().pauseSubCutin( true, SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() );
	}

	private void Awake()
	{
		// When GlobalSpace reports NativeInstantiate, Initialize is not called here.
		if( !SingletonMonoBehaviour<GlobalSpace>.Instance.NativeInstantiate )
		{
			this.Initialize();
		}
	}

	private void OnDestroy()
	{
		if( SingletonMonoBehaviour<GlobalSpace>.Instance != null )
		{
			// Asks the game server to destroy the damage effect for the local player, then lifts
			// the sub cut-in pause.
			SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().RequestDestroyDamageEffect( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() );
			SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().pauseSubCutin( false, SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() );
		}
	}

	void Start()
	{
	}

	void Update()
	{

		// The gauges are refreshed every frame with life and damage life truncated to int.
		if( m_GirlObject != null )
		{
			_lifeBridge.setLifeGauge( (int)m_GirlObject.getLife() );
			_lifeBridge.setDamageGauge( (int)m_GirlObject.getDamageLife() );
		}


		if( _soundDamage )
		{
			// _soundCycle starts at 0, so the first hit sound comes on the first frame after
			// OnEffect, then one every 0.15 s. Small gives 3 hits (about 0, 0.15 and 0.3 s) and
			// big gives 5. Protect leaves maxCount at 0 and gets none here.
			_soundCycle -= Time.deltaTime;

			int maxCount = 0;
			switch( _soundType )
			{
				case eSoundType.kSmall:
					maxCount = 3;
					break;

				case eSoundType.kBig:
					maxCount = 5;
					break;
			}

			if( _soundCycle < 0 && _soundCount < maxCount )
			{
				_soundCount++;
				_soundCycle = 0.15f; // 150ms

				switch( _soundType )
				{
					case eSoundType.kSmall:
						SoundManager.Instance.createHitSmall();
						break;

					case eSoundType.kBig:
						SoundManager.Instance.createHitBig();
						break;
				}

			}
		}
	}

	/// <summary>
	/// エフェクト開始
	/// </summary>
	public void OnEffect()
	{
		// Needs InitializeColor first. Small, big and any value other than protect fire the Effect
		// trigger and apply _damage to the girl. Small and big also spawn the matching hit effect
		// here, with the stored layer and color. Protect calls protectExecute and spawns the
		// protect effect and its sound instead. Either way, the hit-sound loop in Update is then
		// enabled.
		GirlObject girl = m_GirlObject;
		switch( _soundType )
		{
			default:
			case eSoundType.kSmall:
			case eSoundType.kBig:

				this._Animator.SetTrigger( "Effect" );

				if( _soundType == eSoundType.kSmall)
				{
					var effect = SmallDamageBridge.Instantiate();

					effect.SetLayer( _layer );
					effect.SetColor( _color );
					effect.SetPosition( this.gameObject.transform );
				}

				if( _soundType == eSoundType.kBig )
				{
					var effect = BigDamageBridge.Instantiate();
					effect.SetLayer( _layer );
					effect.SetColor( _color );
					effect.SetPosition( this.gameObject.transform );
				}

				if( girl.damageExecute( _damage ) )
				{
				}
				break;

			case eSoundType.kProtect:
				girl.protectExecute();
				{
					var effect = ProtectBridge.Instantiate();
					effect.SetLayer( _layer );
					effect.SetColor( _color );
					effect.SetPosition( this.gameObject.transform );

					SoundManager.Instance.createProtect();
				}
				break;
		}

		_soundDamage = true;
	}

	public void SetEndEvent( UnityAction call )
	{
		_endEvent.AddListener( call );
	}

	/// <summary>
	/// エフェクト終了
	/// </summary>
	public void OnEnd()
	{
		// Destroys the object only when IsMine is true; Unity's Destroy takes effect at the end of
		// the frame, so the camera reset and end listeners below still run.
		if( this.IsMine )
		{
			Utility.Instantiate.Destroy( this.gameObject );
		}

		if( SingletonMonoBehaviour<GlobalSpace>.Instance != null )
		{
			SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setCutinDamageCameraRenderTexture( false, -1 );
		}

		_endEvent.Invoke();
	}

	/// <summary>
	/// PUN calls this when any player leaves, and the effect is destroyed then.
	/// </summary>
	void OnPhotonPlayerDisconnected( PhotonPlayer player )
	{
		Utility.Instantiate.Destroy( this.gameObject );
	}


	private void OnPhotonSerializeView( PhotonStream stream, PhotonMessageInfo info )
	{
	}

}
