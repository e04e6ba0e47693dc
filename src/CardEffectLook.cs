/*
 * Reveal effect: each OnEffect looks up every target player's girl object through GlobalSpace and
 * sets its ViewRGB flag to true; nothing here sets it back.
 */
using System.Collections.Generic;
using UnityEngine;

//カード効果
public class CardEffectLook : CardEffect
{
    public CardEffectLook()
    {
    }
    
    public override CustomCardEffect VirtualClone()
    {
        CardEffectLook _clone = new CardEffectLook();
        return _clone;
    }

    //効果
    public override void OnEffect( GirlObject girlObject )
    {
        //対象をターゲットから設定する
        List<int> list = getTarget().getTargetPlayerIndexList();

        foreach(int player in list)
        {
            GirlObject target = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl(player);

            target.ViewRGB = true;
        }
    }
}
