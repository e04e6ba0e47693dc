/*
 * Damage cut-in shown over a player. It gets its color, label text, player index, sound type and
 * damage from the Photon instantiation data, or through InitializeColor. It then tints and layers
 * its particles and attaches itself to the player's camera render texture. At 0.3 seconds Update
 * applies either a protect or a damage hit once, then plays up to five hit sounds. After 2.3
 * seconds, once the animator state has finished, the cut-in camera is released and the owner
 * destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

using ExitGames.Client.Photon;

using Utility;


/// <summary>
/// ダメージカットイン
/// </summary>
public class TestDamage : Utility.Behaviour
{
	/// <summary>
	/// ライフ管理スクリプト
	/// </summary>
	public LifeGauge		m_LifeGauge;

	[SerializeField] ParticleSystem	m_Particle;
	[SerializeField] ParticleSystem	m_Protect;

	public Text				m_TextDamage;
	public Text				m_TextPlayer;

	/// <summary>
	/// アニメータ
	/// </summary>
	[SerializeField] Animator		_Animator;

	/// <summary>
	/// カットイン対象のプレイヤー
	/// </summary>
	private GirlObject m_GirlObject;

	/// <summary>
	/// タイムライン
	/// </summary>
	float	_timeline;

	/// <summary>
	/// エフェクトが出たかどうか
	/// </summary>
	bool	_effected;

	/// <summary>
	/// サウンドを鳴らすかどうか
	/// </summary>
	bool	_soundDamage;

	/// <summary>
	/// ダメージ計算結果値
	/// </summary>
	float	_damage;

	/// <summary>
	/// 再生サウンド種別
	/// </summary>
	eSoundType	_soundType;
	/// <summary>
	/// Countdown and count for the repeated hit sound; because the countdown starts at 0, the first
	/// sound plays on the frame the effect fires.
	/// </summary>
	float		_soundCycle;
	int			_soundCount;

	/// <summary>
	/// 再生終了時間
	/// </summary>
	float		_endTimeline = 2.3f;

	/// <summary>
	/// 再生音
	/// </summary>
	SoundSE		_se;

	/// <summary>
	/// Stays true until the end of the first Update, which blocks the destroy check on the very
	/// first frame.
	/// </summary>
	bool		_skip = true;

	public enum eSoundType
	{
		kSmall,
		kBig,
		kProtect,
	}

	/// <summary>
	/// レイヤーを設定
	/// </summary>
	/// <param name="layer"></param>
	void	setLayer(int layer)
	{
		m_Particle.gameObject.layer = layer;
		m_Protect.gameObject.layer = layer;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void		InitializeColor(Color color, string text, int playerIndex, eSoundType type)
	{
		ParticleSystem.MainModule	particle;
		particle = m_Particle.main;
		particle.startColor = color;
		particle = m_Protect.main;
		particle.startColor = color;

		m_TextDamage.text = text;

		//---ゲーム中のプレイヤーからプレイヤー番号に属する物を見つける
		GirlObject	girl;
		// The result is used without a null check, so playerIndex must name a player that is
		// present in the game.
		girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl(playerIndex);
		m_GirlObject = girl;

		//---------レイヤーをカメラ毎に設定
		setLayer(girl.gameObject.layer);
		// ---------プレイヤー名をキャラクター情報から持ってくる
		m_TextPlayer.text = girl.getPlayerName(); 

		//---プレイヤーの座標にする
		gameObject.transform.position = girl.transform.position;
		
		// カメラを登録
		SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setCutinDamageCameraRenderTexture(true, playerIndex);

		//---鳴らすサウンドを覚える
		_soundType = type;
		//----取得した時間
		_timeline = 0.0f;

		_effected = false;

		_soundDamage = false;

		// Both particle objects start hidden; Update shows one of them when the effect fires.
		m_Protect.gameObject.SetActive(false);
		m_Particle.gameObject.SetActive(false);

		SingletonMonoBehaviour<SoundManager>.Instance.createCutinDamage();
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();

		Color	color;
		color = new Color();
		// instantiationData layout: indices 0..2 hold the color channels as floats, 3 the text, 4
		// the player index, 5 the sound type and 6 the damage as a float; the casts require
		// exactly these types.
		color.r = (float)photonView.instantiationData[0];
		color.g = (float)photonView.instantiationData[1];
		color.b = (float)photonView.instantiationData[2];
		color.a = 1.0f;

		string		text;
		text = (string)photonView.instantiationData[3];

		int			playerIndex;
		playerIndex = (int)photonView.instantiationData[4];

		eSoundType	type;
		type = (eSoundType)photonView.instantiationData[5];

		_damage = (float)photonView.instantiationData[6];

		InitializeColor(color, text, playerIndex, type);

		// Paired with the resume call in OnDestroy for the same player index.
		SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().pauseSubCutin(true, m_GirlObject.getPlayerIndex());
	}

	/// <summary>
	/// 最初のアップデートフレームの前に更新
	/// </summary>
	void	Awake()
	{
		if (!SingletonMonoBehaviour<GlobalSpace>.Instance.NativeInstantiate)
		{
			Initialize();
		}
	}

	/// <summary>
	/// 破棄するときのコールバック
	/// </summary>
	private void OnDestroy()
	{
		SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().pauseSubCutin(false, m_GirlObject.getPlayerIndex());
	}

	/// <summary>
	/// 最初のフレームの画面の更新の前に更新
	/// </summary>
	void	Start()
	{
	
	}

	/// <summary>
	/// フレーム更新
	/// </summary>
	void	Update()
	{
		//----プレイヤーが存在するかどうか
		if (m_GirlObject != null)
		{
			// リボーンもHP形式なので　ライフゲージを一本化する
			m_LifeGauge.setLifeGauge((int)m_GirlObject.getLife());

			// ダメージポイント計算結果をライフゲージに反映させる
			m_LifeGauge.setDamageGauge((int)m_GirlObject.getDamageLife());
		}

		_timeline += Time.deltaTime;
		// _effected makes this block run once, on the first frame past 0.3 seconds.
		if (_timeline > 0.3f
		&&  !_effected)
		{
			GirlObject	girl;
			girl = m_GirlObject;
			// kProtect takes the protect path; kSmall and kBig both take the damage path and
			// differ only in the hit sound below.
			switch (_soundType)
			{
			case eSoundType.kProtect :
				girl.protectExecute();
				m_Protect.gameObject.SetActive(true);

				SingletonMonoBehaviour<SoundManager>.Instance.createProtect();
				break;

			default :
				_Animator.SetTrigger("Effect");

				//---ダメージ計算
				if (girl.damageExecute(_damage))
				{
				}
				m_Particle.gameObject.SetActive(true);
				break;
			}

			_soundDamage = true;

			_effected = true;
		}

		if (_timeline > _endTimeline)
		{
			// Also waits until the current state has played through once, so a longer animation
			// pushes the destroy past 2.3 seconds.
			if (_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f
			&&	!_skip)
			{
				SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setCutinDamageCameraRenderTexture(false, -1);

				// プレハブを破棄するように依頼
				if (IsMine)
				{
					// The camera release above runs on every instance, but only the owner destroys
					// the object.
					Utility.Instantiate.Destroy(gameObject);
				}
			}
		}

		if (_soundDamage)
		{
			_soundCycle -= Time.deltaTime;
			// Five sounds 0.15 seconds apart: with the effect at 0.3 s they play near 0.3, 0.45,
			// 0.6, 0.75 and 0.9 s; kProtect still counts down but plays none.
			if (_soundCycle < 0.0f  &&  _soundCount < 5)
			{
				++_soundCount;

				_soundCycle = 0.15f;

				switch (_soundType)
				{
				case eSoundType.kSmall :
					SingletonMonoBehaviour<SoundManager>.Instance.createHitSmall();
					break;

				case eSoundType.kBig :
					SingletonMonoBehaviour<SoundManager>.Instance.createHitBig();
					break;
				}
			}
		}

		_skip = false;
	}

	/// <summary>
	/// 同期
	/// </summary>
	private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
	}
}
