using System.Collections.Generic;
using UnityEngine;


//カード効果
public class CardEffectChantCancel : CardEffect
{
    /// <summary>
    /// Nothing to configure, so a clone is a fresh instance.
    /// </summary>
    public override CustomCardEffect VirtualClone()
    {
        CardEffectChantCancel _clone = new CardEffectChantCancel();
        return _clone;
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
        // The cutin is requested on every OnEffect with both flags true; there is no first-only
        // limit.
        SingletonMonoBehaviour<GlobalSpace>.Instance.createCutin( getCardParam() , girlObject.getPlayerIndex() , list , CutinRequest.eCutinType.kTYPE_CHANT_CANCEL , _add, true , true );
    }
}
