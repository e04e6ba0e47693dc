/*
 * Holds one card's parameters as public fields, with no behavior beyond the defaults set in the
 * constructor.
 */
using UnityEngine;

//パラメーターのデータの型
public class ResourceParameter
{

    /// <summary>
    /// Starts as "NONE", so an unset tag is a real string, not null.
    /// </summary>
    public string m_strCategoryTag = "NONE";
    public int m_nPhase;                            // カードが使用可能な局面
    public CardParam.eCardType m_eCardType;         // カード種別
    public CardParam.eActType m_eActType;           // 性格タイプ
    public CardParam.eCardCategory m_eCategory;     // カードに関するカテゴリ
    public string m_strImage;                       // イメージID
    public CardParam.StringData stringDataJp;
    public CardParam.StringData stringDataEn;
    public CardParam.StringData stringDataKo;
    public CardParam.StringData stringDataCh;
    public float m_fCostTime;                       // コスト時短
    public float m_fSlipDamage;                     // スリップダメージ

    // カラー設定(MAX=1.0f)
    public ColorRGB m_EffectColor;
    public ColorRGB m_PassivColor;
    public ColorRGB m_DefenseColor;
    public ColorRGB m_LimitColor;
    public ColorRGB m_AttackRate;
	public CustomCardEffect m_CardEffect;

	public int m_CardCount;

    // 詳細
    public int m_nTtunderePoint;        //ツンデレポイント
    public int m_nOzyousamaPoint;       //お嬢様ポイント
    public int m_nYanderePoint;         //ヤンデレポイント
    public int m_nMukuPoint;            //無口ポイント
    public int m_nLimitTunderePoint;    //ツンデレポイント
    public int m_nLimitOzyousamaPoint;  //お嬢様ポイント
    public int m_nLimitYanderePoint;    //ヤンデレポイント
    public int m_nLimitMukuPoint;       //無口ポイント

    /// <summary>
    /// Each of the five ColorRGB fields gets its own fresh instance, so none is null on a new
    /// object and no two records share one; m_CardEffect starts null and m_CardCount starts at 1,
    /// while the other fields keep their type's default values.
    /// </summary>
    public ResourceParameter()
    {
        m_EffectColor = new ColorRGB();
        m_PassivColor = new ColorRGB();
        m_DefenseColor = new ColorRGB();
        m_LimitColor = new ColorRGB();
        m_AttackRate = new ColorRGB();
		m_CardEffect = null;
		m_CardCount = 1;
	}
}
