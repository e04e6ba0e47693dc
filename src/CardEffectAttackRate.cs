/*
 * Passive attack-rate effect. Its first OnEffect requests a passive cutin once. After that, every
 * OnEffect adds the R rate to each target player's outgoing attack rate request. When the trigger
 * reports an add-effect, each call instead adds the R rate once for each time OnAddEffect has
 * counted damage.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;

//カード効果
public class CardEffectAttackRate : CardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectAttackRate _clone = new CardEffectAttackRate();
        _clone.m_RateR = m_RateR;
        _clone.m_RateG = m_RateG;
        _clone.m_RateB = m_RateB;
        _clone.m_Cutin = m_Cutin;
        // m_Init is copied, so cloning an instance that already ran suppresses the clone's cutin.
        // m_EffectCount is not copied, so the clone starts counting from 0.
        _clone.m_Init = m_Init;
        return _clone;
    }
    
    public void setRateRGB(float r, float g, float b)
    {
        m_RateR = r;
        m_RateG = g;
        m_RateB = b;
    }

    //効果
    public override void OnEffect( GirlObject girlObject )
    {
        //対象をターゲットから設定する
        List<int> list = getTarget().getTargetPlayerIndexList();

        // This gate limits the passive cutin to the first OnEffect of this instance.
        if(!m_Init)
        {
            //効果が複数回発動されることで、一時的に攻撃力が増減することがあったためそれを防ぐ
            //↑仕様変更により基本無し
            CreateCutinAddClass _add = new CreateCutinAddClass();
            SingletonMonoBehaviour<GlobalSpace>.Instance.createCutin( getCardParam() , girlObject.getPlayerIndex() , list , CutinRequest.eCutinType.kTYPE_PASSIV , _add , m_Cutin , true );
            m_Init = true;
        }

        foreach(int player in list)
        {
            //攻撃力を対象にすべて加算する
            GirlPort port = girlObject.getSendSystem().getSendPort(player);

            // Normal mode adds m_RateR once per call for each target.
            if(!isAddEffect())
            {
                //パッシブによるゲージ増加
                port.m_NetworkParamRequest.m_AttackRateR += m_RateR;
            }
            else
            {
                //ゲージ増加数
                for(int i = 0; i < m_EffectCount; i++)
                {
                    port.m_NetworkParamRequest.m_AttackRateR += m_RateR;
                }
            }
        }
    }

    public float GetAttackRate()
    {
        return m_RateR;
    }

    /// <summary>
    /// The base OnExecute calls this before OnEffect, so damage on the current tick is already
    /// counted in the same call.
    /// </summary>
    public override void OnAddEffect( GirlObject girlObject )
    {
        //パッシブによるゲージ増加
        if(isAddEffect())
        {
            //ゲージ増加数
            m_EffectCount++;
        }
    }

    /// <summary>
    /// Values are parsed with the invariant culture, and Cutin is set by any integer above 0.
    /// Unknown nodes are ignored.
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

                case "Cutin":
                    m_Cutin = Convert.ToInt32(_node.InnerText) > 0;
                    break;
            }
        }
    }

    #region private
    private float m_RateR;
    private float m_RateG;
    private float m_RateB;
    
    private bool m_Cutin;
    private bool m_Init;

    private int m_EffectCount;
    #endregion
}
