/*
 * Fixed-damage attack effect read from the Rate, Cutin, FirstCutin and DamageCutin nodes. Each
 * OnEffect passes the rate to GlobalSpace's fixed-attack cutin request for the current target
 * players.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;

//カード効果
public class CardEffectAttackFix : CardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectAttackFix _clone = new CardEffectAttackFix();
        _clone.m_fRate = m_fRate;
        _clone.m_Cutin = m_Cutin;
        _clone.m_FirstCutin = m_FirstCutin;
        _clone.m_DamageCutin = m_DamageCutin;
        return  _clone;
    }

    //効果
    public override void OnEffect( GirlObject girlObject )
    {
        //対象をターゲットから設定する
        List<int> list = getTarget().getTargetPlayerIndexList();

        //カード情報
        CardParam param = getCardParam();

        //カットイン
        CreateCutinAddClass _add = new CreateCutinAddClass();
        // The rate reaches the cutin through CreateCutinAddClass; the recover fields of that
        // object stay at 0.
        _add.m_fFixRate = m_fRate;
        SingletonMonoBehaviour<GlobalSpace>.Instance.createCutin( getCardParam() , girlObject.getPlayerIndex() , list , CutinRequest.eCutinType.kTYPE_ATTACK_FIX , _add , m_Cutin , m_DamageCutin );

        // FirstCutin limits a true cutin flag to the first execution of this instance.
        if(m_FirstCutin) m_Cutin = false;
    }

    public float GetFixDamage()
    {
        // Damage is 1000 times the rate; for example, a rate of 0.25 gives 250.
        return 1000 * m_fRate;
    }

    /// <summary>
    /// Rate is parsed with the invariant culture, and a flag is set by any integer above 0. Unknown
    /// nodes are ignored, and DamageCutin stays true when its node is absent.
    /// </summary>
    public override void load(XmlNodeList node)
    {
        foreach(XmlNode _node in node)
        {
            switch(_node.Name)
            {
                case "Rate":
                    m_fRate = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
                    break;

                case "Cutin":
                    m_Cutin = Convert.ToInt32(_node.InnerText) > 0;
                    break;

                case "FirstCutin":
                    m_FirstCutin = Convert.ToInt32(_node.InnerText) > 0;
                    break;

                case "DamageCutin":
                    m_DamageCutin = Convert.ToInt32(_node.InnerText) > 0;
                    break;
            }
        }
    }

    #region private
    private float m_fRate;
    private bool m_Cutin;
    private bool m_FirstCutin;
    
    //ダメージを受けたらカットインを演出する
    private bool m_DamageCutin = true;
    #endregion
}
