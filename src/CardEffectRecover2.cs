/*
 * Recovery effect read from the R, G, B, Cutin, FirstCutin and DamageCutin nodes. Each OnEffect
 * passes the three recover values to GlobalSpace's recover cutin request for the current target
 * players.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;

//カード効果
public class CardEffectRecover2 : CardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectRecover2 _clone = new CardEffectRecover2();
        _clone.m_fRecoverR = m_fRecoverR;
        _clone.m_fRecoverG = m_fRecoverG;
        _clone.m_fRecoverB = m_fRecoverB;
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
        // The recover amounts travel to the cutin in CreateCutinAddClass, and the fixed-rate
        // fields stay at 0.
        _add.m_fRecoverR = m_fRecoverR;
        _add.m_fRecoverG = m_fRecoverG;
        _add.m_fRecoverB = m_fRecoverB;
        SingletonMonoBehaviour<GlobalSpace>.Instance.createCutin( getCardParam() , girlObject.getPlayerIndex() , list , CutinRequest.eCutinType.kTYPE_RECOVER , _add , m_Cutin , m_DamageCutin );

        // With FirstCutin set, only the first execution of this instance passes a true cutin flag.
        if(m_FirstCutin) m_Cutin = false;
    }

    /// <summary>
    /// Values are parsed with the invariant culture, and a flag is set by any integer above 0.
    /// Unknown nodes are ignored, and DamageCutin stays true when absent.
    /// </summary>
    public override void load(XmlNodeList node)
    {
        foreach(XmlNode _node in node)
        {
            switch(_node.Name)
            {
                case "R":
                    m_fRecoverR = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
                    break;

                case "G":
                    m_fRecoverG = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
                    break;

                case "B":
                    m_fRecoverB = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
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
    private float m_fRecoverR;
    private float m_fRecoverG;
    private float m_fRecoverB;
    
    private bool m_Cutin;
    private bool m_FirstCutin;

    //ダメージを受けたらカットインを演出する
    private bool m_DamageCutin = true;
    #endregion
}
