/*
 * Custom Card
 */

using UnityEngine;
using System.Xml;

/// <summary>
/// Base timer state: m_bEnable says whether the card acts this frame, and m_bDead says the timer
/// has finished; subclasses set both from Update.
/// </summary>
public class CustomCardTime
{
	private bool m_bEnable;
	private bool m_bDead;
	
	public CustomCardTime()
	{
		m_bEnable = false;
		m_bDead = false;
	}

	public virtual CustomCardTime VirtualClone()
	{
		CustomCardTime clone = new CustomCardTime();
		return clone;
	}
	
	/// <summary>
	/// After the subclass copy, the enable and dead flags are copied too, so a clone of a finished
	/// timer is also finished.
	/// </summary>
	public CustomCardTime Clone()
	{
		CustomCardTime clone = VirtualClone ();
		clone.m_bEnable = this.m_bEnable;
		clone.m_bDead = this.m_bDead;
		return clone;
	}

	/// <summary>
	/// Clears only the two flags; subclass values such as remaining time stay unchanged, since the
	/// overrides only call this.
	/// </summary>
	public virtual void reset()
	{
		m_bEnable = false;
		m_bDead = false;
	}

	public virtual void setTrigger()
	{

	}

	public virtual void setDamage()
	{
		
	}

	public virtual void Update( GirlObject girlObject )
	{
	}

	public virtual void Effect( GirlObject girlObject )
	{
	}

	public void setEnable( bool enable ) {
		m_bEnable = enable;
	}
	public bool isEnable() {
		return m_bEnable;
	}
	
	public void setDead() {
		m_bDead = true;
	}
	public bool isDead() {
		return m_bDead;
	}

	public virtual void load(XmlNodeList node)
	{
	}
}
