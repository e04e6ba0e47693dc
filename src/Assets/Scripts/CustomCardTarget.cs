/*
 * Custom Card
 */

using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// Base targeting rule; subclasses override getTargetPlayerIndexList and load, and call sortTarget
/// to order the result.
/// </summary>
public class CustomCardTarget
{
	public CustomCardTarget()
	{
		
	}
	
	/// クローン
	public virtual CustomCardTarget VirtualClone()
	{
		CustomCardTarget clone = new CustomCardTarget();
		return clone;
	}
	
	public CustomCardTarget Clone()
	{
		CustomCardTarget clone = VirtualClone ();
		return clone;
	}
	
	public virtual void reset()
	{
	}

	// 毎フレーム呼び出し
	public virtual void Update( GirlObject girlObject )
	{
	}
	
	/// <summary>
	/// Sorts the given list in place and returns the same instance, not a copy.
	/// </summary>
	public List<int> sortTarget( List<int> list )
	{
		list.Sort ();
		return list;
	}

	// player index のリストを返却します
	public virtual List<int> getTargetPlayerIndexList()
	{
		// The base rule returns null rather than an empty list, so callers must handle null for a
		// subclass that does not override this.
		return null;
	}

	public virtual void load(XmlNodeList node)
	{
	}
}
