/*
 * Runs a skill cut-in made of a tinted background, three texts, attribute-specific particles and
 * sounds. Initialize has to be called before Start runs, because it stores the colour and picks
 * the attribute that Start uses to tint the background. The animation steps inName, outName and
 * inSkill fire animator triggers, and inSkill also plays the attribute sound and turns on that
 * attribute's particles. On destroy, the object stops the sound and calls
 * setCutinCameraRenderTexture(false, -1).
 */
using UnityEngine;
using UnityEngine.UI;

public class TestCutinBackGround : MonoBehaviour
{
    SoundSE _se;


    public SpriteRenderer m_Back;
    public ParticleSystem m_Particle;
    public RawImage m_Image;
    public Canvas m_Canvas;
    public Text m_Text;
    [SerializeField] private Text m_PlayerName;
    [SerializeField] private Text m_Detail;
    [SerializeField] private Animator _Animator;

    [SerializeField] private ParticleSystem _Flame;
    [SerializeField] private ParticleSystem _Flame_Small;
    [SerializeField] private ParticleSystem _Water;
    [SerializeField] private ParticleSystem _Water_Smoke;
    [SerializeField] private ParticleSystem _Wind;
    [SerializeField] private ParticleSystem _Wind_Smoke;
    [SerializeField] private ParticleSystem _Wind_Par;
    /// <summary>
    /// kIce is chosen by the blue channel and shows the water particles; kHoly has no particles of
    /// its own.
    /// </summary>
    public enum eAttribute
    {
        kFlame,
        kWind,
        kIce,
        kHoly,
    }
    [SerializeField] private eAttribute _Attribute;

    public float Color_Red = 1f;
    public float Color_Green = 1f;
    public float Color_Blue = 1f;

    /// <summary>
    /// The new sound handle overwrites _se, so only the last sound started here is stopped in
    /// OnDestroy.
    /// </summary>
    public void playSound(eAttribute attr)
    {
        switch (attr)
        {
            case eAttribute.kFlame:
                _se = SingletonMonoBehaviour<SoundManager>.Instance.createCutinFlame();
                _Flame.gameObject.SetActive(true);
                _Flame_Small.gameObject.SetActive(true);
                break;
            case eAttribute.kWind:
                _se = SingletonMonoBehaviour<SoundManager>.Instance.createCutinWind();
                _Wind.gameObject.SetActive(true);
                _Wind_Smoke.gameObject.SetActive(true);
                _Wind_Par.gameObject.SetActive(true);
                break;
            case eAttribute.kIce:
                _se = SingletonMonoBehaviour<SoundManager>.Instance.createCutinIce();
                _Water.gameObject.SetActive(true);
                _Water_Smoke.gameObject.SetActive(true);
                break;
            case eAttribute.kHoly:
            default:
                _se = SingletonMonoBehaviour<SoundManager>.Instance.createCutinHoly();
                break;
        }
    }

    public void Initialize(Color color,string playerName, string text,string detail)
    {
	Color_Red = color.r;
	Color_Green = color.g;
	Color_Blue = color.b;
        m_PlayerName.text = playerName + SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Action);
        m_Text.text = text;
        m_Detail.text = detail;

        // A channel must be strictly the largest to win, and ties fall back to kHoly. For example,
        // (0.8, 0.8, 0.2) has no strict maximum and gives kHoly, while (0.9, 0.2, 0.1) gives
        // kFlame. Any _Attribute value set on the prefab is replaced here.
        eAttribute eAttr = eAttribute.kHoly;
        if (Color_Red > Color_Green && Color_Red > Color_Blue) eAttr = eAttribute.kFlame;
        if (Color_Green > Color_Red && Color_Green > Color_Blue) eAttr = eAttribute.kWind;
        if (Color_Blue > Color_Red && Color_Blue > Color_Green) eAttr = eAttribute.kIce;
        _Attribute = eAttr;
    }

    void OnDestroy()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.stopAudio(_se);
        SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setCutinCameraRenderTexture(false, -1);
    }

    // Use this for initialization
    void Start()
    {
        // Every attribute particle is hidden first, so only the set that inSkill later enables
        // becomes visible.
        m_Image.texture = Resources.Load<RenderTexture>("Texture/RenderTexture/CutinTexture");
        _Flame.gameObject.SetActive(false);
        _Flame_Small.gameObject.SetActive(false);
        _Water.gameObject.SetActive(false);
        _Water_Smoke.gameObject.SetActive(false);
        _Wind.gameObject.SetActive(false);
        _Wind_Smoke.gameObject.SetActive(false);
        _Wind_Par.gameObject.SetActive(false);

        var c = new Color();
        switch (_Attribute)
        {
            case eAttribute.kFlame:
                c.r = 0.7f;
                c.g = 0.3f;
                c.b = 0.3f;
                break;
            case eAttribute.kWind:
                c.r = 0.3f;
                c.g = 0.7f;
                c.b = 0.3f;
                break;
            case eAttribute.kIce:
                c.r = 0.3f;
                c.g = 0.3f;
                c.b = 0.7f;
                break;
            case eAttribute.kHoly:
            default:
                c.r = 1f;
                c.g = 1f;
                c.b = 1f;
                break;
        }
        c.a = 1f;
        m_Back.color = c;
        var main = m_Particle.main;
        main.startColor = c;

        // The text colour is the background colour lightened by 0.5 per channel. For example,
        // kFlame (0.7, 0.3, 0.3) becomes (1.2, 0.8, 0.8), since Color does not clamp its fields.
        c.r += 0.5f;
        c.g += 0.5f;
        c.b += 0.5f;
        m_Text.color = c;
        m_PlayerName.color = c;
        m_Detail.color = c;
    }

    public void inName()
    {
        _Animator.SetTrigger("NameIn");
        SingletonMonoBehaviour<SoundManager>.Instance.createCutinText();
    }
    public void outName()
    {
        _Animator.SetTrigger("NameOut");
        SingletonMonoBehaviour<SoundManager>.Instance.createCutinText();
    }

    /// <summary>
    /// This plays the attribute that Initialize chose from the colour.
    /// </summary>
    public void inSkill()
    {
        _Animator.SetTrigger("SkillIn");
        playSound(_Attribute);
    }
}
