/*
 * Runs a skill cut-in background. Instantiate loads the CutinBackGround prefab, and Initialize
 * fills in the texts and turns the caller's color into an element attribute. Start, which Unity
 * runs before the instance's first frame, hides the flame, ice, wind and holy effects, then tints
 * the background, particles and texts for that attribute. Initialize therefore has to be called in
 * the same frame as Instantiate. inName, outName and inSkill fire Animator triggers, and inSkill
 * also starts the attribute's sound and effects. endBackground runs the listeners added through
 * SetEndEvent, and OnDestroy stops the stored sound and switches the cut-in camera render texture
 * off.
 */
using Utility;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Runtime.InteropServices;

public class CutinBackgroundBridge : MonoBehaviour
{

	[SerializeField] private SpriteRenderer m_Back = null;

	[SerializeField] private ParticleSystem m_Particle = null;

	[SerializeField] private RawImage m_Image = null;

	[SerializeField] private Canvas m_Canvas = null;

	[SerializeField] private Text m_Text = null;

	[SerializeField] private Text m_PlayerName = null;

	[SerializeField] private Text m_Detail = null;

	[SerializeField] private Animator _Animator = null;

	[SerializeField] private ParticleSystem _Flame = null;

	[SerializeField] private ParticleSystem _Flame_Small = null;

	[SerializeField] private ParticleSystem _Water = null;

	[SerializeField] private ParticleSystem _Water_Smoke = null;

	[SerializeField] private ParticleSystem _Wind = null;

	[SerializeField] private ParticleSystem _Wind_Smoke = null;

	[SerializeField] private ParticleSystem _Wind_Par = null;

	[SerializeField] private ParticleSystem _Holy_1st_Star = null;

	[SerializeField] private ParticleSystem _Holy_1st_Diamond = null;

	[SerializeField] private ParticleSystem _Holy_2nd_Diamond = null;

	[SerializeField] private ParticleSystem _Holy_2nd_Star = null;

	[SerializeField] private ParticleSystem _Holy_2nd_Square = null;

	[SerializeField] private ParticleSystem _Holy_2nd_ShockwaveBurst = null;

	[SerializeField] private ParticleSystem _Holy_2nd_StarBurst = null;

	[SerializeField] private ParticleSystem _Slash = null;

	/// <summary>
	/// Sound handle returned by the last playSound call; OnDestroy passes it to stopAudio.
	/// </summary>
	private SoundSE _se;

	/// <summary>
	/// Created in Initialize, so SetEndEvent and endBackground need Initialize to have run first.
	/// </summary>
	private UnityEvent _endBackground;

	public enum eAttribute
	{
		kFlame,
		kWind,
		kIce,
		kHoly
	}

	/// <summary>
	/// Serialized, so it can be set on the prefab, but Initialize overwrites it; Start reads it to
	/// choose colors and whether the first holy effects are shown.
	/// </summary>
	[SerializeField]
	private eAttribute _Attribute;

	/// <summary>
	/// Copies of the Initialize color's channels, used only to pick the attribute.
	/// </summary>
	private float Color_Red = 1;
	private float Color_Green = 1;
	private float Color_Blue = 1;

	public static CutinBackgroundBridge Instantiate()
	{
		var obj = Resources.Load<GameObject>("Prefab/CutinBackGround");
		GameObject b = GameObject.Instantiate(obj);
		return b.GetComponent<CutinBackgroundBridge>();
	}

	/// <summary>
	/// Moves the slash, background, shared particle and element effect objects onto the given
	/// layer; the texts, image and canvas keep theirs. Only each listed object's own layer changes,
	/// not its children's.
	/// </summary>
	public void setLayer( int layer )
	{
		_Slash.gameObject.layer = layer;
		m_Back.gameObject.layer = layer;
		m_Particle.gameObject.layer = layer;

				// 火
		_Flame.gameObject.layer = layer;
		_Flame_Small.gameObject.layer = layer;

				// 氷
		_Water_Smoke.gameObject.layer = layer;
		_Water.gameObject.layer = layer;

				// 風
		_Wind.gameObject.layer = layer;
		_Wind_Par.gameObject.layer = layer;
		_Wind_Smoke.gameObject.layer = layer;

				// 聖
		_Holy_1st_Star.gameObject.layer = layer;
		_Holy_1st_Diamond.gameObject.layer = layer;

		_Holy_2nd_Diamond.gameObject.layer = layer;
		_Holy_2nd_Star.gameObject.layer = layer;
		_Holy_2nd_Square.gameObject.layer = layer;
		_Holy_2nd_ShockwaveBurst.gameObject.layer = layer;
		_Holy_2nd_StarBurst.gameObject.layer = layer;

	}

	/// <summary>
	/// Keeps the SoundSE returned by SoundManager in _se and activates that attribute's effect
	/// objects. The default label shares the holy section, so an out-of-range value behaves like
	/// kHoly; for holy this turns on the second set, while Start already turned on the first.
	/// </summary>
	public void playSound( eAttribute attr )
	{
		switch( attr )
		{
			case eAttribute.kFlame:	// 火
				_se = SoundManager.Instance.createCutinFlame();
				_Flame.gameObject.SetActive( true );
				_Flame_Small.gameObject.SetActive( true );
				break;

			case eAttribute.kWind:	// 風
				_se = SoundManager.Instance.createCutinWind();
				_Wind.gameObject.SetActive( true );
				_Wind_Smoke.gameObject.SetActive( true );
				_Wind_Par.gameObject.SetActive( true );
				break;

			case eAttribute.kIce:	// 氷
				_se = SoundManager.Instance.createCutinIce();
				_Water.gameObject.SetActive( true );
				_Water_Smoke.gameObject.SetActive( true );
				break;

			default:
			case eAttribute.kHoly:	// 聖
				_se = SoundManager.Instance.createCutinHoly();
				_Holy_2nd_Diamond.gameObject.SetActive( true );
				_Holy_2nd_Star.gameObject.SetActive( true );
				_Holy_2nd_Square.gameObject.SetActive( true );
				_Holy_2nd_ShockwaveBurst.gameObject.SetActive( true );
				_Holy_2nd_StarBurst.gameObject.SetActive( true );
				break;
		}
	}

	/// <summary>
	/// The attribute is the channel strictly greater than both others, and ties fall back to kHoly.
	/// Examples: (1,0,0) gives kFlame, (0.2,0.8,0.8) has no single largest channel and gives kHoly,
	/// and (1,1,1) gives kHoly. Alpha is ignored.
	/// </summary>
	public void Initialize( Color color, string playerName, string text, string detail )
	{
		_endBackground = new UnityEvent();

		Color_Red = color.r;
		Color_Green = color.g;
		Color_Blue = color.b;

		// The shown name is the given name followed by the localized Action message.
		m_PlayerName.text = playerName + SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Action);
		m_Text.text = text;
		m_Detail.text = detail;

		eAttribute Attribute = eAttribute.kHoly;
		if( Color_Red > Color_Green && Color_Red > Color_Blue )
		{
			// カラーが赤なら火属性を指定
			Attribute = eAttribute.kFlame;
		}

		if( Color_Green > Color_Red && Color_Green > Color_Blue )
		{
			// カラーが緑なら風属性を指定
			Attribute = eAttribute.kWind;
		}

		if( Color_Blue > Color_Red && Color_Blue > Color_Green )
		{
			// カラーが青なら氷属性を指定
			Attribute = eAttribute.kIce;
		}

		_Attribute = Attribute;

	}

	private void OnDestroy()
	{
		// Stops the sound kept by the last playSound call.
		SoundManager.Instance.stopAudio( _se );

		// Skipped when no GlobalSpace instance exists; otherwise the cut-in camera render texture
		// is turned off with index -1.
		if( SingletonMonoBehaviour<GlobalSpace>.Instance != null )
		{
			SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setCutinCameraRenderTexture( false, -1 );
		}
	}

	void Start()
	{
		// The RawImage shows the cut-in render texture loaded from Resources.
		m_Image.texture = Resources.Load<RenderTexture>("Texture/RenderTexture/CutinTexture");
		// Every element effect starts hidden; the holy branch below and playSound turn on only
		// those for the chosen attribute.
		_Flame.gameObject.SetActive( false );
		_Flame_Small.gameObject.SetActive( false );

		_Water.gameObject.SetActive( false );
		_Water_Smoke.gameObject.SetActive( false );

		_Wind.gameObject.SetActive( false );
		_Wind_Smoke.gameObject.SetActive( false );
		_Wind_Par.gameObject.SetActive( false );

		_Holy_1st_Star.gameObject.SetActive( false );
		_Holy_1st_Diamond.gameObject.SetActive( false );

		_Holy_2nd_Diamond.gameObject.SetActive( false );
		_Holy_2nd_Star.gameObject.SetActive( false );
		_Holy_2nd_Square.gameObject.SetActive( false );
		_Holy_2nd_ShockwaveBurst.gameObject.SetActive( false );
		_Holy_2nd_StarBurst.gameObject.SetActive( false );

		// Each attribute uses 0.7 on its own channel and 0.3 on the others; holy uses white.
		Color targetColor = new Color();

		switch( _Attribute )
		{
			case eAttribute.kFlame:	// 火
				targetColor.r = 0.7f;
				targetColor.g = 0.3f;
				targetColor.b = 0.3f;
				break;
			
			case eAttribute.kWind:	// 風
				targetColor.r = 0.3f;
				targetColor.g = 0.7f;
				targetColor.b = 0.3f;
				break;
			
			case eAttribute.kIce:	// 氷
				targetColor.r = 0.3f;
				targetColor.g = 0.3f;
				targetColor.b = 0.7f;
				break;

			default:
			case eAttribute.kHoly:	// 聖
				targetColor.r = 1.0f;
				targetColor.g = 1.0f;
				targetColor.b = 1.0f;

				_Holy_1st_Star.gameObject.SetActive( true );
				_Holy_1st_Diamond.gameObject.SetActive( true );
				break;
		}

		targetColor.a = 1.0f;
		m_Back.color = targetColor;

		// パーティクル
		var pMain = m_Particle.main;

		pMain.startColor = targetColor;

		// Texts use the background color raised by 0.5 per channel: flame (0.7,0.3,0.3) becomes
		// (1.2,0.8,0.8), holy becomes (1.5,1.5,1.5).
		targetColor.r += 0.5f;
		targetColor.g += 0.5f;
		targetColor.b += 0.5f;

		m_Text.color = targetColor;
		m_PlayerName.color = targetColor;
		m_Detail.color = targetColor;
	}

	/// <summary>
	/// 名前演出
	/// </summary>
	public void inName()
	{
		// Fires the NameIn trigger and requests the cut-in text sound.
		_Animator.SetTrigger( "NameIn" );
		SoundManager.Instance.createCutinText();
	}
	public void outName()
	{
		_Animator.SetTrigger( "NameOut" );
	}

	/// <summary>
	/// スキル演出
	/// </summary>
	public void inSkill()
	{
		// Fires SkillIn, then starts the attribute's sound and effects through playSound.
		_Animator.SetTrigger( "SkillIn" );
		playSound( _Attribute );
	}

	public void SetEndEvent( UnityAction call )
	{
		// Listeners accumulate; each endBackground call runs all of them.
		_endBackground.AddListener( call );
	}
	/// <summary>
	/// カットイン終了
	/// </summary>
	public void endBackground()
	{
		_endBackground.Invoke();
	}
}
