/*
 * Passive chant-time effect. Its first OnEffect requests a passive cutin once. After that, every
 * OnEffect adds m_fAddTime to each target's outgoing add time and multiplies its rate time by
 * m_fRateTime. In add-effect mode, both steps repeat once for each damage counted by OnAddEffect.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Globalization;

//カード効果
public class CardEffectChantSpeed : CardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectChantSpeed _clone = new CardEffectChantSpeed();
        _clone.m_bPlus = m_bPlus;
        _clone.m_fAddTime = m_fAddTime;
        _clone.m_fRateTime = m_fRateTime;
        _clone.m_Cutin = m_Cutin;
        // m_Init is copied, so a clone of an instance that already ran shows no cutin.
        // m_EffectCount is not copied and starts at 0.
        _clone.m_Init = m_Init;
        return _clone;
    }

    //効果
    public override void OnEffect(GirlObject girlObject)
    {
        //対象をターゲットから設定する
        List<int> list = getTarget().getTargetPlayerIndexList();

        // This gate limits the passive cutin to the first OnEffect of this instance.
        if(!m_Init)
        {
             //効果が複数回発動されることで、一時的に攻撃力が増減することがあったためそれを防ぐ
            //↑仕様変更により基本無し
            CreateCutinAddClass _add = new CreateCutinAddClass();
            SingletonMonoBehaviour<GlobalSpace>.Instance.createCutin( getCardParam() , girlObject.getPlayerIndex() , list , CutinRequest.eCutinType.kTYPE_PASSIV , _add, m_Cutin, true );
            m_Init = true;
        }

        foreach(int player in list)
        {
            //詠唱時間を対象にすべて反映する
            GirlPort port = girlObject.getSendSystem().getSendPort(player);

            if(!isAddEffect())
            {
                // Add time accumulates by addition, while rate time compounds by multiplication on
                // every call.
                port.m_NetworkParamRequest.m_AddTime += m_fAddTime;
                port.m_NetworkParamRequest.m_RateTime  *= m_fRateTime;
            }
            else
            {
                // With an add of 0.5, a rate of 0.8 and a count of 2, one call adds 1.0 to add
                // time and multiplies rate time by 0.64; a count of 0 changes nothing.
                for(int i=0; i< m_EffectCount; i++)
                {
                    port.m_NetworkParamRequest.m_AddTime += m_fAddTime;
                    port.m_NetworkParamRequest.m_RateTime *= m_fRateTime;
                }
            }
        }
    }

    public float GetSpeedRate()
    {
        return m_fRateTime;
    }

    /// <summary>
    /// The base OnExecute runs this before OnEffect when damaged, so the current hit is included in
    /// the same call.
    /// </summary>
    public override void OnAddEffect(GirlObject girlObject)
    {
        //パッシブによるゲージ増加
        if(isAddEffect())
        {
            //ゲージ増加数
            m_EffectCount++;
        }
    }

    /// <summary>
    /// Floats are parsed with the invariant culture. Without a RateTime node m_fRateTime stays 0,
    /// so OnEffect multiplies the target's rate time by 0.
    /// </summary>
    public override void load(XmlNodeList node)
    {
        foreach(XmlNode _node in node)
        {
            switch(_node.Name)
            {
                case "Plus":
                    m_bPlus = Convert.ToInt32(_node.InnerText) > 0;
                    break;

                case "AddTime":
                    m_fAddTime = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
                    break;

                case "RateTime":
                    m_fRateTime = (float)Convert.ToDouble(_node.InnerText, CultureInfo.InvariantCulture);
                    break;

                case "Cutin":
                    m_Cutin = Convert.ToInt32(_node.InnerText) > 0;
                    break;
            }
        }
    }

    #region private
    private bool m_bPlus;

    //加算数値
    private float m_fAddTime;
    
    //割合数値
    private float m_fRateTime;

    //カットイン使用フラグ
    private bool m_Cutin;

    //初期化フラグ
    private bool m_Init;

    //効果回数
    private int m_EffectCount;
    #endregion
}
