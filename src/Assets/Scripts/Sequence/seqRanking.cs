/*
 * Shows the ranking screen through RankingBridge, and when its back button is pressed plays the
 * decide sound and returns to the Title scene.
 */
using UnityEngine;

public class seqRanking : cSequence {

    RankingBridge _rankingBridge;

    public seqRanking()
    {
    }

    void Start()
    {
        m_strSeqName = "Ranking";

        _rankingBridge = RankingBridge.Instantiate();
        _rankingBridge.SetBtnBack(BtnBack);
    }

    public void BtnBack()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.createDecide();

        SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("Title");
    }
}
