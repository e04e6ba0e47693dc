/*
 * Card effect with no numeric payload. Its first OnEffect requests a passive cutin for the current
 * targets, and later calls do nothing.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//カード効果
public class CardEffectNull : CardEffect
{
    
    public override CustomCardEffect VirtualClone()
    {
        CardEffectNull _clone = new CardEffectNull();
        // m_Init is copied, so a clone of an instance that already ran requests no cutin.
        _clone.m_Cutin = m_Cutin;
        _clone.m_Init = m_Init;
        return _clone;
    }
    
    //効果
    public override void OnEffect(GirlObject girlObject)
    {
        //対象をターゲットから設定する
        List<int> list = getTarget().getTargetPlayerIndexList();

        if(!m_Init)
        {
            //効果が複数回発動されることで、一時的に攻撃力が増減することがあったためそれを防ぐ
            //↑仕様変更により基本無し
            CreateCutinAddClass _add = new CreateCutinAddClass();
            SingletonMonoBehaviour<GlobalSpace>.Instance.createCutin( getCardParam() , girlObject.getPlayerIndex() , list , CutinRequest.eCutinType.kTYPE_PASSIV , _add , m_Cutin , true );
            m_Init = true;
        }
    }

    /// <summary>
    /// Because the XML is ignored, m_Cutin is false unless setCutin is called.
    /// </summary>
    public override void load(XmlNodeList node)
    {
        //ロードは不要
    }

    public void setCutin(bool cutin)
    {
        m_Cutin = cutin;
    }
    #region private
    private bool m_Cutin;

    //初期化フラグ
    private bool m_Init;   
    #endregion
}
