/*
 * Holds tuning values for rank rates, fixed-value adjustments, buff rates, alpha change and four
 * thresholds. The constructor sets defaults for the buff rates, the alpha coefficient and the
 * thresholds only; the rank rates and fixed values keep C#'s default of 0 until assigned.
 */
using UnityEngine;

/// <summary>
/// リソースで使用されるシステムパラメータ
/// </summary>
public class ResourceSystemParameter
{
    public float	m_fAttackRankRate;
    public float	m_fSpeedRankRate;
    public float	m_fDefenseRankRate;
    public float	m_fFixValueAttackPlus;
    public float	m_fFixValueAttackDivide;
    public float	m_fFixValueDefensePlus;
    public float	m_fFixValueDefenseDivide;
    public float	m_fAttackBufRate;
    public float	m_fDefenseBufRate;
    public float	m_fAlphaCoefficient;		//!<キャラクターのアルファ値替えるときの総フレーム数
    public int      m_nTundereThreshold;        //ツンが上昇するしきい値
    public int      m_nOzyousamaThreshold;      //お嬢様
    public int      m_nYandereThreshold;        //やんでるよ
    public int      m_nMukuThreshold;           //ムク
    /// <summary>
    /// デフォルト値をいれる
    /// </summary>
    public ResourceSystemParameter()
    {
		m_fAttackBufRate			= 1.0f;											//!<攻撃バフの数値
		m_fDefenseBufRate			= 1.0f;		//!<防御バフの数値
		// Evaluates in float arithmetic to 63.75.
		m_fAlphaCoefficient			= 255f/4f;	//!<キャラクターのアルファ値替えるときの総フレーム数
		m_nTundereThreshold         = 0;//ツンが上昇するしきい値
		m_nOzyousamaThreshold       = 0;//お嬢様
		m_nYandereThreshold         = 0;//やんでるよ
		m_nMukuThreshold            = 0;
    
    }
}
