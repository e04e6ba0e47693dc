/*
 * Attack effect configured from the XML nodes R, G, B, Cutin, FirstCutin and DamageCutin. Each
 * OnEffect writes the R, G, B values into the card's attack rate colour and then requests an
 * attack cutin from GlobalSpace for the current target players.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;


//カード効果
public class CardEffectAttack : CardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        // A clone receives the current m_Cutin, which is already false if this instance ran once
        // with FirstCutin set.
        CardEffectAttack _clone = new CardEffectAttack();
        _clone.m_AttackR = m_AttackR;
        _clone.m_AttackG = m_AttackG;
        _clone.m_AttackB = m_AttackB;
        _clone.m_Cutin = m_Cutin;
        _clone.m_FirstCutin = m_FirstCutin;
        _clone.m_DamageCutin = m_DamageCutin;
        return _clone;
    }

    //効果
    public override void OnEffect( GirlObject girlObject )
    {
        //対象をターゲットから設定する
        List<int> list = getTarget().getTargetPlayerIndexList();

        //カード情報
        CardParam param = getCardParam();

        // The values go into the object returned by getCardParam before the cutin is created from
        // that same card parameter.
        param.getAtkRateColor().setR( m_AttackR );
        param.getAtkRateColor().setG( m_AttackG );
        param.getAtkRateColor().setB( m_AttackB );

        //カットイン
        CreateCutinAddClass _add = new CreateCutinAddClass();
        SingletonMonoBehaviour<GlobalSpace>.Instance.createCutin( getCardParam() , girlObject.getPlayerIndex() , list , CutinRequest.eCutinType.kTYPE_ATTACK , _add , m_Cutin , m_DamageCutin );

        // With FirstCutin set, only the first execution passes a true cutin flag; later runs of
        // this instance pass false.
        if(m_FirstCutin) m_Cutin = false;
    }

    public Color GetAttackRate()
    {
        // Alpha keeps the default 0, because only r, g and b are assigned.
        Color color = new Color();
        color.r = m_AttackR;
        color.g = m_AttackG;
        color.b = m_AttackB;
        return color;
    }

    /// <summary>
    /// Floats are parsed with the invariant culture, so "1.5" reads the same on any locale. A flag
    /// is set by any integer above 0, unknown node names are ignored, and absent nodes keep the
    /// field defaults (true only for DamageCutin).
    /// </summary>
    public override void load(XmlNodeList node)
    {
        foreach(XmlNode _node in node)
        {
            switch(_node.Name)
            {
                case "R":
                    m_AttackR = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
                    break;

                case "G":
                    m_AttackG = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
                    break;

                case "B":
                    m_AttackB = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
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
    private float m_AttackR;
    private float m_AttackG;
    private float m_AttackB;

    private bool m_Cutin;

    private bool m_FirstCutin;

    //ダメージを受けたらカットインを演出する
    private bool m_DamageCutin = true;
    #endregion
}
