/*
 * On the first OnEffect, requests one passive cut-in and sets m_Init so that it is never requested
 * again. Every call then marks each target player's outgoing network request as strong and stamps
 * it with this card's id. VirtualClone copies m_Init, so a clone of an effect that has already
 * fired skips the cut-in. load reads only the Cutin flag.
 */
using System;
using System.Xml;

public class CardEffectStrong : CardEffect
{
	public override CustomCardEffect VirtualClone()
	{
		return new CardEffectStrong
		{
			m_Cutin = this.m_Cutin,
			m_Init = this.m_Init
		};
	}

	public override void OnEffect(GirlObject girlObject)
	{
		global::System.Collections.Generic.List<int> targetPlayerIndexList = base.getTarget().getTargetPlayerIndexList();
		if (!this.m_Init)
		{
			CreateCutinAddClass addClass = new CreateCutinAddClass();
			SingletonMonoBehaviour<GlobalSpace>.Instance.createCutin(base.getCardParam(), girlObject.getPlayerIndex(), targetPlayerIndexList, CutinRequest.eCutinType.kTYPE_PASSIV, addClass, this.m_Cutin, true);
			this.m_Init = true;
		}
		// This runs on every call, not only the first, so the request flags are set again each
		// time.
		foreach (int player in targetPlayerIndexList)
		{
			GirlPort sendPort = girlObject.getSendSystem().getSendPort(player);
			sendPort.m_NetworkParamRequest.m_Strong = true;
			sendPort.m_NetworkParamRequest.m_nCardId = base.getCardParam().getId();
		}
	}

	public override void load(XmlNodeList node)
	{
		foreach (XmlNode xmlNode in node)
		{
			switch (xmlNode.Name)
			{
			case "Cutin":
				this.m_Cutin = (global::System.Convert.ToInt32(xmlNode.InnerText) > 0);
				break;
			}
		}
	}

	private bool m_Cutin;

	private bool m_Init;
}
