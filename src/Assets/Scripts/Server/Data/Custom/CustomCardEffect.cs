/*
 * Base class for card effects. It holds a name and detail, the owning card parameters, and the
 * trigger, target and time setting objects, plus an execution timer and a dead flag. Subclasses
 * override isTrigger to decide when they fire and OnExecute to apply their change. The base
 * OnExecute advances the timer by the frame delta and marks the effect dead once a positive limit
 * is passed. Clone first asks VirtualClone for a subclass instance carrying that subclass's
 * fields, then copies the shared base state onto it.
 */
using System.Xml;
using UnityEngine;

/* カード効果のベースクラス */
public class CustomCardEffect
{
	private string m_Name;

	private string m_Detail;

	private CardParam m_CardParam;

	private CustomCardTrigger m_Trigger;

	private CustomCardTarget m_Target;

	private CustomCardTime m_Time;

	/// <summary>
	/// Any value of 0 or less means no time limit, because the expiry check requires a positive
	/// limit; the constructor sets -1.
	/// </summary>
	protected float m_fMaxExecuteTime;

	protected float m_fExecuteTime;

	private float m_fDuringTime;

	protected bool m_bDead;

	public CustomCardEffect()
	{
		this.m_fMaxExecuteTime = -1f;
		this.m_fExecuteTime = 0f;
		this.m_fDuringTime = 0f;
		this.m_bDead = false;
		this.m_CardParam = null;
	}

	public virtual CustomCardEffect VirtualClone()
	{
		CustomCardEffect customCardEffect = new CustomCardEffect();
		return customCardEffect;
	}

	public CustomCardEffect Clone()
	{
		// VirtualClone runs first so the clone has the subclass type; the base fields are then
		// written over it. A subclass without its own VirtualClone comes back as a plain
		// CustomCardEffect.
		CustomCardEffect customCardEffect = this.VirtualClone();
		customCardEffect.m_Name = this.m_Name;
		customCardEffect.m_Detail = this.m_Detail;
		if (this.m_Trigger != null)
		{
			customCardEffect.m_Trigger = this.m_Trigger.Clone();
		}
		if (this.m_Target != null)
		{
			customCardEffect.m_Target = this.m_Target.Clone();
		}
		if (this.m_Time != null)
		{
			customCardEffect.m_Time = this.m_Time.Clone();
		}
		customCardEffect.m_fMaxExecuteTime = this.m_fMaxExecuteTime;
		customCardEffect.m_fExecuteTime = this.m_fExecuteTime;
		customCardEffect.m_fDuringTime = this.m_fDuringTime;
		customCardEffect.m_bDead = this.m_bDead;
		// The clone refers to the same CardParam object, not a copy.
		customCardEffect.m_CardParam = this.m_CardParam;
		return customCardEffect;
	}

	public void setSetting(CustomCardTrigger trigger, CustomCardTarget target, CustomCardTime time)
	{
		this.m_Trigger = trigger;
		this.m_Target = target;
		this.m_Time = time;
	}

	public CustomCardTrigger getTrigger()
	{
		return this.m_Trigger;
	}

	public CustomCardTarget getTarget()
	{
		return this.m_Target;
	}

	public CustomCardTime getTime()
	{
		return this.m_Time;
	}

	public void setTimeTrigger()
	{
		if (this.m_Time != null)
		{
			this.m_Time.setTrigger();
		}
	}

	public void setTimeDamage()
	{
		if (this.m_Time != null)
		{
			this.m_Time.setDamage();
		}
	}

	public void setCardParam(CardParam param)
	{
		this.m_CardParam = param;
	}

	public CardParam getCardParam()
	{
		return this.m_CardParam;
	}

	public void setDuringTime(float time)
	{
		this.m_fDuringTime = time;
	}

	public float getDuringTime()
	{
		return this.m_fDuringTime;
	}

	public void setName(string str)
	{
		this.m_Name = str;
	}

	public string getName()
	{
		return this.m_Name;
	}

	public void setDetail(string str)
	{
		this.m_Detail = str;
	}

	public string getDetail()
	{
		return this.m_Detail;
	}

	/// <summary>
	/// Sets only the limit; the time already counted is kept.
	/// </summary>
	public void setExecuteTime(float fTime)
	{
		this.m_fMaxExecuteTime = fTime;
	}

	public virtual bool isDead()
	{
		return this.m_bDead;
	}

	// 削除できる状態にする
	public void setDead()
	{
		this.m_bDead = true;
	}

	/// <summary>
	/// The setting objects that are present are reset and the dead flag is cleared, but
	/// m_fExecuteTime is kept. An effect already past its limit is therefore marked dead again on
	/// its next OnExecute.
	/// </summary>
	virtual public void reset()
	{
		if (getTrigger() != null)
		{
			getTrigger().reset();
		}
		if (getTarget() != null)
		{
			getTarget().reset();
		}
		if (getTime() != null)
		{
			getTime().reset();
		}
		this.m_bDead = false;
	}

	public virtual bool isAddEffect()
	{
		return false;
	}

	public virtual bool isDamaged()
	{
		return false;
	}

	// 条件を満たすかを返す
	public virtual bool isTrigger(GirlObject girlObject)
	{
		return false;
	}

	public virtual void OnExecute(GirlObject girlObject)
	{
		// Example: with a limit of 3 and frames of 0.016 seconds, the counter passes 3 on the
		// 188th call (3.008), and the effect is marked dead.
		this.m_fExecuteTime += Time.deltaTime;
		if (this.m_fMaxExecuteTime > 0f && this.m_fExecuteTime > this.m_fMaxExecuteTime)
		{
			this.m_bDead = true;
		}
	}

	public virtual void OnUpdate(GirlObject girlObject)
	{
	}

	public virtual void load(XmlNodeList node)
	{
	}
}
