/*
 * Enables the card and marks it dead on the same first Update, giving a single activation; it
 * reads no XML settings.
 */
using UnityEngine;
using System.Xml.Serialization;

public class CardOneTime : CustomCardTime
{
	public CardOneTime()
		: base()
	{
	}

	/// 一度きりクローン
	public override CustomCardTime VirtualClone()
	{
		CardOneTime clone = new CardOneTime();
		return clone;
	}

	/// リセット
	public override void reset()
	{
		base.reset();
	}
	
	// 毎フレーム呼び出し
	public override void Update( GirlObject girlObject )
	{
		setEnable( true );
		setDead();
	}
}
