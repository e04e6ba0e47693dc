/*
 * Holds R, G and B rates read from the effect's XML and copies all three into clones. Its OnEffect
 * walks the target player list and looks up each player's send port and girl object.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;

//カード効果
public class CardEffectDefenseSelf : CardEffect
{
    public CardEffectDefenseSelf()
    {
    }
    
    /// <summary>
    /// The clone receives only the three rates; trigger, time and target state come from the base
    /// classes.
    /// </summary>
    public override CustomCardEffect VirtualClone()
    {
        CardEffectDefenseSelf _clone = new CardEffectDefenseSelf();
        _clone.m_RateR = m_RateR;
        _clone.m_RateG = m_RateG;
        _clone.m_RateB = m_RateB;
        return _clone;
    }

    //効果
    public override void OnEffect( GirlObject girlObject )
    {
        //対象をターゲットから設定する
        List<int> list = getTarget().getTargetPlayerIndexList();

        //効果が複数回発動されることで、一時的に攻撃力が増減することがあったためそれを防ぐ
        //OnAddEffectに変更

        foreach(int player in list)
        {
            GirlPort port = girlObject.getSendSystem().getSendPort(player);
            GirlObject target = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl(player);
        }
    }

    /// <summary>
    /// Each of R, G and B is parsed with the invariant culture. A missing node leaves its rate at
    /// 0, and unknown node names are ignored.
    /// </summary>
    public override void load(XmlNodeList node)
    {
        foreach(XmlNode _node in node)
        {
            switch(_node.Name)
            {
                case "R":
                    m_RateR = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
                    break;

                case "G":
                    m_RateG = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
                    break;

                case "B":
                    m_RateB = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
                    break;
            }
        }
    }

    private float m_RateR;
    private float m_RateG;
    private float m_RateB;
}
