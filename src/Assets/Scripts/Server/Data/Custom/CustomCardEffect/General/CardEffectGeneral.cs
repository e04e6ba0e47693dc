/*
 * Configurable effect driven by three settings. The trigger type decides when isTrigger fires:
 * always, when life is below or above a fraction of max, after staying in standby long enough, or
 * repeatedly while out of standby. The dead type decides when the effect ends: after one execute,
 * after a time limit, or after enough matching hits reported through OnDamage. The effect type
 * decides what OnExecute changes: rank increases, recovery or protection. The setters configure it
 * before use. VirtualClone copies that configuration but not the standby timer or the long-trigger
 * latch.
 */
using UnityEngine;

public class CardEffectGeneral : CustomCardEffect
{
	/// <summary>
	/// m_nDamageCount is copied at its current value, so a clone of a damaged effect needs fewer
	/// hits. The standby timer and the latch start fresh from the constructor.
	/// </summary>
	public override CustomCardEffect VirtualClone()
	{
		CardEffectGeneral _clone = new CardEffectGeneral();
		_clone.m_eTriggerType = m_eTriggerType;
		_clone.m_eDeadType = m_eDeadType;
		_clone.m_ThresholdLife = m_ThresholdLife;
		_clone.m_eDamageColor = m_eDamageColor;
		_clone.m_nDamageCount = m_nDamageCount;
		_clone.m_eEffectType = m_eEffectType;
		_clone.m_eEffectColorType = m_eEffectColorType;
		_clone.m_nUpRank = m_nUpRank;
		_clone.m_fRecoverRate = m_fRecoverRate;
		return _clone;
	}

	private CardEffectGeneral.eTriggerType m_eTriggerType;

	private CardEffectGeneral.eDeadType m_eDeadType;

	private float m_ThresholdLife;

	/// <summary>
	/// Latch for kTRIGGER_LONG: once set, nothing here clears it, and the base reset does not touch
	/// it.
	/// </summary>
	private bool m_bTriggerLong;

	/// <summary>
	/// Shared by the LONG and NO_ACTION triggers; only one trigger type is active at a time.
	/// </summary>
	private float m_fStandbyTime;

	private CardEffectGeneral.eColorType m_eDamageColor;

	private int m_nDamageCount;

	private CardEffectGeneral.eEffectType m_eEffectType;

	private CardEffectGeneral.eColorType m_eEffectColorType;

	private int m_nUpRank;

	private float m_fRecoverRate;

	public CardEffectGeneral()
	{
		this.m_eTriggerType = CardEffectGeneral.eTriggerType.kTRIGGER_NONE;
		this.m_eDeadType = CardEffectGeneral.eDeadType.kDEAD_NONE;
		this.m_bTriggerLong = false;
		this.m_fStandbyTime = 0f;
		this.m_eDamageColor = CardEffectGeneral.eColorType.kCOLOR_NONE;
		// A starting count of 1 means a single matching hit in OnDamage marks the effect dead.
		this.m_nDamageCount = 1;
		this.m_eEffectType = CardEffectGeneral.eEffectType.kEFFECT_NONE;
		this.m_eEffectColorType = CardEffectGeneral.eColorType.kCOLOR_NONE;
		this.m_nUpRank = 0;
		this.m_fRecoverRate = 0f;
	}

	public void setThresholdLife(float life)
	{
		this.m_ThresholdLife = life;
	}

	public void setRecoverRate(float rate)
	{
		this.m_fRecoverRate = rate;
	}

	public void setDamageCount(int count)
	{
		this.m_nDamageCount = count;
	}

	public void setTriggerType(CardEffectGeneral.eTriggerType type)
	{
		this.m_eTriggerType = type;
	}

	public CardEffectGeneral.eTriggerType getTriggerType()
	{
		return this.m_eTriggerType;
	}

	public void setDeadType(CardEffectGeneral.eDeadType type)
	{
		this.m_eDeadType = type;
	}

	public CardEffectGeneral.eDeadType getDeadType()
	{
		return this.m_eDeadType;
	}

	public void setDamageColor(CardEffectGeneral.eColorType type)
	{
		this.m_eDamageColor = type;
	}

	public CardEffectGeneral.eColorType getDamageColor()
	{
		return this.m_eDamageColor;
	}

	public void setEffectType(CardEffectGeneral.eEffectType type)
	{
		this.m_eEffectType = type;
	}

	public void setEffectColorType(CardEffectGeneral.eColorType type)
	{
		this.m_eEffectColorType = type;
	}

	public void setUpRank(int rank)
	{
		this.m_nUpRank = rank;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		switch (this.m_eTriggerType)
		{
		case CardEffectGeneral.eTriggerType.kTRIGGER_ALWAYS:
			return true;
		case CardEffectGeneral.eTriggerType.kTRIGGER_LIFE:
			// Example with threshold 0.5 and max life 200: LIFE fires below 100, LIFE_UP fires
			// above 100, and neither fires at exactly 100.
			return girlObject.getLife() < girlObject.getMaxLife() * this.m_ThresholdLife;
		case CardEffectGeneral.eTriggerType.kTRIGGER_LIFE_UP:
			return girlObject.getLife() > girlObject.getMaxLife() * this.m_ThresholdLife;
		// The timer grows only while the girl is in standby and drops to 0 when she leaves it.
		// Passing the duration once latches a true result for good.
		case CardEffectGeneral.eTriggerType.kTRIGGER_LONG:
			if (girlObject.getGirlParam().isStandbyState())
			{
				this.m_fStandbyTime += Time.deltaTime;
			}
			else
			{
				this.m_fStandbyTime = 0f;
			}
			if (this.m_fStandbyTime > base.getDuringTime())
			{
				this.m_bTriggerLong = true;
			}
			return this.m_bTriggerLong;
		// This is the inverse of LONG: time counts outside standby. Each time the duration is
		// passed, the timer restarts, so the trigger fires once per period rather than staying on.
		case CardEffectGeneral.eTriggerType.kTRIGGER_NO_ACTION:
			if (!girlObject.getGirlParam().isStandbyState())
			{
				this.m_fStandbyTime += Time.deltaTime;
			}
			else
			{
				this.m_fStandbyTime = 0f;
			}
			if (this.m_fStandbyTime > base.getDuringTime())
			{
				this.m_fStandbyTime = 0f;
				return true;
			}
			break;
		}
		// kTRIGGER_NONE, and NO_ACTION before its period is up, fall through to the base result of
		// false.
		return base.isTrigger(girlObject);
	}

	public override void OnExecute(GirlObject girlObject)
	{
		// Unlike the base OnExecute, the timer advances only for kDEAD_TIME. The other dead types
		// never expire by time, and kDEAD_NONE never dies here.
		if (this.m_eDeadType == CardEffectGeneral.eDeadType.kDEAD_TIME)
		{
			this.m_fExecuteTime += Time.deltaTime;
			if (this.m_fMaxExecuteTime > 0f && this.m_fExecuteTime > this.m_fMaxExecuteTime)
			{
				this.m_bDead = true;
			}
		}
		// The effect below is still applied on this call before the dead flag takes effect.
		if (this.m_eDeadType == CardEffectGeneral.eDeadType.kDEAD_ONE)
		{
			this.m_bDead = true;
		}
		switch (this.m_eEffectType)
		{
		case CardEffectGeneral.eEffectType.kEFFECT_INC_ATTACk:
		{
			for (int i = 0; i < this.m_nUpRank; i++)
			{
				// Red, green and blue raise that colour's rank; NONE, WHITE and BLACK raise the
				// general attack rank. Each pass of the loop adds one step, so m_nUpRank 0 does
				// nothing.
				if (this.m_eEffectColorType != CardEffectGeneral.eColorType.kCOLOR_RED)
				{
					if (this.m_eEffectColorType != CardEffectGeneral.eColorType.kCOLOR_GREEN)
					{
						if (this.m_eEffectColorType != CardEffectGeneral.eColorType.kCOLOR_BLUE)
						{
							girlObject.getGirlParam().incAttackRank();
						}
						else
						{
							girlObject.getGirlParam().incBlueAttackRank();
						}
					}
					else
					{
						girlObject.getGirlParam().incGreenAttackRank();
					}
				}
				else
				{
					girlObject.getGirlParam().incRedAttackRank();
				}
			}
			break;
		}
		case CardEffectGeneral.eEffectType.kEFFECT_INC_DEFENSE:
		{
			for (int j = 0; j < this.m_nUpRank; j++)
			{
				if (this.m_eEffectColorType != CardEffectGeneral.eColorType.kCOLOR_RED)
				{
					if (this.m_eEffectColorType != CardEffectGeneral.eColorType.kCOLOR_GREEN)
					{
						if (this.m_eEffectColorType != CardEffectGeneral.eColorType.kCOLOR_BLUE)
						{
							girlObject.getGirlParam().incDefenseRank();
						}
						else
						{
							girlObject.getGirlParam().incBlueDefenseRank();
						}
					}
					else
					{
						girlObject.getGirlParam().incGreenDefenseRank();
					}
				}
				else
				{
					girlObject.getGirlParam().incRedDefenseRank();
				}
			}
			break;
		}
		case CardEffectGeneral.eEffectType.kEFFECT_INC_SPEED:
		{
			for (int k = 0; k < this.m_nUpRank; k++)
			{
				girlObject.getGirlParam().incSpeedRank();
			}
			break;
		}
		case CardEffectGeneral.eEffectType.kEFFECT_RECOVER:
		{
			// Only a living girl is affected. If a negative rate would take life to 0 or below, it
			// is set to 1. Example: life 50, max 200 and rate -0.5 gives -50, which becomes 1.
			float life = girlObject.getLife();
			if (life > 0f)
			{
				girlObject.setLife(girlObject.getLife() + girlObject.getMaxLife() * this.m_fRecoverRate);
				if (girlObject.getLife() <= 0f)
				{
					girlObject.setLife(1f);
				}
			}
			break;
		}
		case CardEffectGeneral.eEffectType.kEFFECT_PROTECT:
		{
			// NONE, WHITE and BLACK switch on protection for all three colours.
			if (this.m_eEffectColorType != CardEffectGeneral.eColorType.kCOLOR_RED)
			{
				if (this.m_eEffectColorType != CardEffectGeneral.eColorType.kCOLOR_GREEN)
				{
					if (this.m_eEffectColorType != CardEffectGeneral.eColorType.kCOLOR_BLUE)
					{
						girlObject.getGirlParam().setProtectRed(true);
						girlObject.getGirlParam().setProtectGreen(true);
						girlObject.getGirlParam().setProtectBlue(true);
					}
					else
					{
						girlObject.getGirlParam().setProtectBlue(true);
					}
				}
				else
				{
					girlObject.getGirlParam().setProtectGreen(true);
				}
			}
			else
			{
				girlObject.getGirlParam().setProtectRed(true);
			}
			break;
		}
		}
	}

	public override void OnUpdate(GirlObject girlObject)
	{
		base.OnUpdate(girlObject);
	}

	/// <summary>
	/// Lowers the count when the hit carries the configured colour; WHITE needs all three channels
	/// above 0. NONE and BLACK never lower it. Example: a count of 3 on RED dies after three hits
	/// with R above 0. The final check runs for every dead type.
	/// </summary>
	public void OnDamage(ActionData actData)
	{
		switch (this.m_eDamageColor)
		{
		case CardEffectGeneral.eColorType.kCOLOR_RED:
			if (actData.getAttackColor().getR() > 0f)
			{
				this.m_nDamageCount--;
			}
			break;
		case CardEffectGeneral.eColorType.kCOLOR_GREEN:
			if (actData.getAttackColor().getG() > 0f)
			{
				this.m_nDamageCount--;
			}
			break;
		case CardEffectGeneral.eColorType.kCOLOR_BLUE:
			if (actData.getAttackColor().getB() > 0f)
			{
				this.m_nDamageCount--;
			}
			break;
		case CardEffectGeneral.eColorType.kCOLOR_WHITE:
			if (actData.getAttackColor().getR() > 0f && actData.getAttackColor().getG() > 0f && actData.getAttackColor().getB() > 0f)
			{
				this.m_nDamageCount--;
			}
			break;
		}
		if (this.m_nDamageCount <= 0)
		{
			this.m_bDead = true;
		}
	}

	public enum eColorType
	{
		kCOLOR_NONE,
		kCOLOR_RED,
		kCOLOR_GREEN,
		kCOLOR_BLUE,
		kCOLOR_WHITE,
		kCOLOR_BLACK
	}

	public enum eDeadType
	{
		kDEAD_NONE,
		kDEAD_ONE,
		kDEAD_TIME,
		kDEAD_DAMAGE
	}

	public enum eEffectType
	{
		kEFFECT_NONE,
		kEFFECT_INC_ATTACk,
		kEFFECT_INC_DEFENSE,
		kEFFECT_INC_SPEED,
		kEFFECT_RECOVER,
		kEFFECT_PROTECT
	}

	public enum eTriggerType
	{
		kTRIGGER_NONE,
		kTRIGGER_ALWAYS,
		kTRIGGER_LIFE,
		kTRIGGER_LIFE_UP,
		kTRIGGER_LONG,
		kTRIGGER_NO_ACTION
	}
}
