/*
 * Holds eleven Sprite references taken from an AssetBundle: a phase base with three phase numbers,
 * an RGB base, three status bases and three UI bases. load fills every field in one pass, and the
 * read-only properties hand out the same references, so load must run before any property is read
 * or each returns null.
 */
using UnityEngine;

public class ResourceBackUI
{
    private Sprite m_PhaseBase;
    private Sprite m_PhaseNo1;
    private Sprite m_PhaseNo2;
    private Sprite m_PhaseNo3;
    private Sprite m_RGBBase;
    private Sprite m_StatusBaseAttack;
    private Sprite m_StatusBaseDefense;
    private Sprite m_StatusBaseSpeed;
    private Sprite m_UIBaseA;
    private Sprite m_UIBaseB;
    private Sprite m_UIBaseC;

    public ResourceBackUI()
    {
    }

    /// <summary>
    /// Each LoadAsset call looks up the sprite by asset name in the given bundle. A name missing
    /// from the bundle leaves its field null instead of throwing, and calling load again overwrites
    /// every field.
    /// </summary>
    public void load(AssetBundle bundle)
    {
        m_PhaseBase = bundle.LoadAsset<Sprite>("phase_base");
        m_PhaseNo1 = bundle.LoadAsset<Sprite>("phase_number_01");
        m_PhaseNo2 = bundle.LoadAsset<Sprite>("phase_number_02");
        m_PhaseNo3 = bundle.LoadAsset<Sprite>("phase_number_03");

        m_RGBBase = bundle.LoadAsset<Sprite>("RGB_Base");

        m_StatusBaseAttack = bundle.LoadAsset<Sprite>("status_base_01");
        m_StatusBaseDefense = bundle.LoadAsset<Sprite>("status_base_02");
        m_StatusBaseSpeed = bundle.LoadAsset<Sprite>("status_base_03");

        m_UIBaseA = bundle.LoadAsset<Sprite>("UI_base_A");
        m_UIBaseB = bundle.LoadAsset<Sprite>("UI_base_B");
        m_UIBaseC = bundle.LoadAsset<Sprite>("UI_base_C");

    }

    //背景
    public Sprite PhaseBase { get { return m_PhaseBase; } }
    public Sprite PhaseNo1 { get { return m_PhaseNo1; } }
    public Sprite PhaseNo2 { get { return m_PhaseNo2; } }
    public Sprite PhaseNo3 { get { return m_PhaseNo3; } }
    public Sprite RGBBase { get { return m_RGBBase; } }
    public Sprite StatusBaseAttack { get { return m_StatusBaseAttack; } }
    public Sprite StatusBaseDefense { get { return m_StatusBaseDefense; } }
    public Sprite StatusBaseSpeed { get { return m_StatusBaseSpeed; } }
    public Sprite UIBaseA { get { return m_UIBaseA; } }
    public Sprite UIBaseB { get { return m_UIBaseB; } }
    public Sprite UIBaseC { get { return m_UIBaseC; } }
}
