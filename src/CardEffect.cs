/*
 * Base flow for card effects. isTrigger evaluates the effect's trigger and caches the add-effect
 * and damaged flags from the result, so isAddEffect and isDamaged report the latest isTrigger
 * call. OnExecute advances the time and target objects and runs OnAddEffect when damaged. It runs
 * OnEffect only while the time is enabled and the girl object is the local player's, and it marks
 * the effect dead whenever the time reports dead, even on calls where nothing took effect.
 */
using UnityEngine;

//カード効果
public class CardEffect : CustomCardEffect
{
    private bool m_bAddEffect;
    private bool m_bDamaged;

    //有効ならtrueを返す
    public override bool isAddEffect()
    {
        return m_bAddEffect;
    }
    public override bool isDamaged()
    {
        return m_bDamaged;
    }
    //成立条件を満たしたら、trueを返す
    public override bool isTrigger( GirlObject girlObject )
    {
        CustomCardTrigger.TriggerResult _result = getTrigger().isTrigger( girlObject );
     
        m_bAddEffect = _result.m_bAddEffect;
        m_bDamaged = _result.m_bDamaged;

        // トリガーを判定
        return _result.m_bTrigger;
    }
    //効果発動
    public override void OnExecute( GirlObject girlObject )
    {
        //タイム更新
        getTime().Update(girlObject);

        //対象更新
        getTarget().Update(girlObject);

        //ダメージを受けていたら、専用の処理を行う
        if(isDamaged()) OnAddEffect( girlObject );

        //効果開始、効果終了処理
        if(getTime().isEnable())
        {
            if( girlObject.isMine() )
            {
                // 効果時間の処理
                getTime().Effect( girlObject );

                // 効果処理
                OnEffect( girlObject );
            }
        }

        //消去判定
        if(getTime().isDead()) setDead();
    }

    //効果
    public virtual void OnEffect(GirlObject girlObject)
    {

    }

    //追加効果(ダメージを受けたら発動）
    public virtual void OnAddEffect(GirlObject girlObject)
    {

    }
}
