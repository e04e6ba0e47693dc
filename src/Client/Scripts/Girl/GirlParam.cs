/*
 * Holds one girl's battle modifiers: rank counters that only grow until reset, status flags set by
 * card effects, and standby and damage flags refreshed from the GirlObject by Update. Ranks become
 * multipliers only when read. Each rate adds the shared attack or defense rank to a per-color
 * rank, clamps the sum at 10 and scales it by a rate from the loaded system parameters.
 * GlobalSpace.createAction reads the stone, sun and fur flags when an action is played, and fur
 * raises the defense rank there.
 */
using UnityEngine;
using Effect;

public class GirlParam {
	//各種ランクを記憶させておく
	private int		m_nRedAttackRank = 0;
	private int		m_nGreenAttackRank = 0;
	private int		m_nBlueAttackRank = 0;
	private int		m_nRedDefenseRank = 0;
	private int		m_nGreenDefenseRank = 0;
	private int		m_nBlueDefenseRank = 0;
	private int		m_nAttackRank = 0;
	private int		m_nSpeedRank = 0;
	private int		m_nDefenseRank = 0;
	/// <summary>
	/// The standby and damage flags are overwritten on each Update call, while the flags below them
	/// keep their value until a setter or reset changes them.
	/// </summary>
	private bool	m_bStandbyState = false;
	private bool	m_bDamagedRed = false;
	private bool	m_bDamagedGreen = false;
	private bool	m_bDamagedBlue = false;
	private bool	m_bTech = false;
	private bool	m_bStone = false;
	private bool	m_bRisk = false;
	private bool	m_bSend = false;
	private bool	m_bOutlook = false;
	private bool	m_bSun = false;
	private bool	m_bPower = false;
	private bool	m_bSturdy = false;
	private bool m_bFur = false;

	private bool	m_bProtectRed = false;
	private bool	m_bProtectGreen = false;
	private bool	m_bProtectBlue = false;

	/// <summary>
	/// Zeroes every rank and clears every flag, including the ones Update copies from the girl, so
	/// standby and damage read false until the next Update.
	/// </summary>
	public void reset(){
		m_nAttackRank = 0;
		m_nSpeedRank = 0;
		m_nDefenseRank = 0;
		
		m_nRedAttackRank = 0;
		m_nGreenAttackRank = 0;
		m_nBlueAttackRank = 0;
		
		m_nRedDefenseRank = 0;
		m_nGreenDefenseRank = 0;
		m_nBlueDefenseRank = 0;

		m_bStandbyState = false;
		m_bDamagedRed = false;
		m_bDamagedGreen = false;
		m_bDamagedBlue = false;
		
		m_bTech = false;
		m_bStone = false;
		m_bRisk = false;
		m_bSend = false;
		m_bOutlook = false;
		m_bSun = false;
		m_bPower = false;
		m_bSturdy = false;
		m_bFur = false;
		
		m_bProtectRed = false;
		m_bProtectGreen = false;
		m_bProtectBlue = false;
	}

	//状態の更新
	public void Update( GirlObject girlObject ){
		// 待機
		m_bStandbyState = girlObject.getStandbyColor().getR() > 0
					   || girlObject.getStandbyColor().getG() > 0
					   || girlObject.getStandbyColor().getB() > 0;
		
		// ダメージ
		m_bDamagedRed	= girlObject.isDamagedRed();
		m_bDamagedGreen	= girlObject.isDamagedGreen();
		m_bDamagedBlue	= girlObject.isDamagedBlue();
	}
	
	/// <summary>
	/// Standby is true when any channel of the girl's standby color is above zero, so only a color
	/// of 0,0,0 counts as not standing by.
	/// </summary>
	public bool isStandbyState(){ return m_bStandbyState; }
	public bool isDamagedRed(){ return m_bDamagedRed; }
	public bool isDamagedGreen(){ return m_bDamagedGreen; }
	public bool isDamagedBlue(){ return m_bDamagedBlue; }
	
	public void setTech( bool flg ){ m_bTech = flg; }
	public bool isTech(){ return m_bTech; }
	public void setStone( bool flg ){ m_bStone = flg; }
	public bool isStone(){ return m_bStone; }	
	public void setRisk( bool flg ){ m_bRisk = flg; }
	public bool isRisk(){ return m_bRisk; }	
	public void setSend( bool flg ){ m_bSend = flg; }
	public bool isSend(){ return m_bSend; }	
	public void setOutlook( bool flg ){ m_bOutlook = flg; }
	public bool isOutlook(){ return m_bOutlook; }	
	public void setSun( bool flg ){ m_bSun = flg; }
	public bool isSun(){ return m_bSun; }	
	public void setPower( bool flg ){ m_bPower = flg; }
	public bool isPower(){ return m_bPower; }	
	public void setSturdy( bool flg ){ m_bSturdy = flg; }
	public bool isSturdy(){ return m_bSturdy; }	
	public void setFur( bool flg ){ m_bFur = flg; }
	public bool isFur(){ return m_bFur; }
	
	public void setProtectRed( bool flg ){ m_bProtectRed = flg; }
	public bool isProtectRed(){ return m_bProtectRed; }	
	public void setProtectGreen( bool flg ){ m_bProtectGreen = flg; }
	public bool isProtectGreen(){ return m_bProtectGreen; }
	public void setProtectBlue( bool flg ){ m_bProtectBlue = flg; }
	public bool isProtectBlue(){ return m_bProtectBlue; }
	
	// ランク増加
	public void incAttackRank(){ m_nAttackRank++; }
	/// <summary>
	/// Ranks have no upper bound and no decrement here; the cap of 10 is applied only when a rate
	/// is computed.
	/// </summary>
	public void incRedAttackRank(){ m_nRedAttackRank++; }
	public void incGreenAttackRank(){ m_nGreenAttackRank++; }
	public void incBlueAttackRank(){ m_nBlueAttackRank++; }
	
	public void incSpeedRank(){ m_nSpeedRank++; }
	
	public void incDefenseRank(){ m_nDefenseRank++; }
	public void incRedDefenseRank(){ m_nRedDefenseRank++; }
	public void incGreenDefenseRank(){ m_nGreenDefenseRank++; }
	public void incBlueDefenseRank(){ m_nBlueDefenseRank++; }
	
	// ランク値を取得
	public int getAttackRank         (){ return m_nAttackRank; }
	public int getDefenseRank        (){ return m_nDefenseRank; }
	public int getSpeedRank          (){ return m_nSpeedRank; }

	//攻撃力を取得
	float rank2valueAttack(int rank)	{
		// Ranks above 10 count as 10; no lower bound is applied.
		if(rank>10) { rank=10; }
		float ratio = 1.0f;
		// The rate is read from the singleton's parameter data on every call, so that data must be
		// loaded before any rate is requested. With a rate of 0.1, rank 4 gives 1.0 + 4 × 0.1 =
		// 1.4.
		ratio += (rank * SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_fAttackRankRate);
		return ratio;
	}
	//防御力を取得
	float rank2valueDefense(int rank){
		// Same clamp and formula as the attack version, using the defense rate.
		if(rank>10) { rank=10; }
		float ratio = 1.0f;
		ratio += (rank * SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_fDefenseRankRate);
		return ratio;
	}
	//速度を取得
	float rank2ValueSpeed(int rank) {
		// Same clamp and formula, using the speed rate.
		if(rank>10) { rank=10; }
		float ratio = 1.0f;
		ratio += (rank * SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_fSpeedRankRate);
		return ratio;
	}
	
	/// <summary>
	/// The shared and red ranks are summed before clamping, so shared 7 plus red 6 makes 13, which
	/// is treated as 10.
	/// </summary>
	public float getRedAttackRate()		{ return rank2valueAttack(m_nAttackRank+m_nRedAttackRank); }
	public float getGreenAttackRate()	{ return rank2valueAttack(m_nAttackRank+m_nGreenAttackRank); }
	public float getBlueAttackRate()	{ return rank2valueAttack(m_nAttackRank+m_nBlueAttackRank); }

	public float getRedDefenseRate()	{ return rank2valueDefense(m_nDefenseRank+m_nRedDefenseRank); }
	public float getGreenDefenseRate()	{ return rank2valueDefense(m_nDefenseRank+m_nGreenDefenseRank); }
	public float getBlueDefenseRate()	{ return rank2valueDefense(m_nDefenseRank+m_nBlueDefenseRank); }
	
	/// <summary>
	/// Speed has no per-color rank, so only the shared speed rank feeds this rate.
	/// </summary>
	public float getSpeedRate()			{ return rank2ValueSpeed(m_nSpeedRank); }
}
