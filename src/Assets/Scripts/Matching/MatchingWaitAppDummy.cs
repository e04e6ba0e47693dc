/*
 * Test launcher for the matching wait screen: it waits for the game resource load to finish, adds
 * a CardDatabase component, waits one frame, then asks the assigned view to fill its flavor viewer
 * with a random set of cards (minimum 4, maximum 8).
 */
using UnityEngine;
using System.Collections;

// マッチング待ちアプリの起動テスト用
namespace MatchingWait
{
    public class MatchingWaitAppDummy : MonoBehaviour
    {
        [SerializeField]
        private MatchingWaitBridge matchingView;

        IEnumerator Start()
        {
            var data = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData;
            yield return new WaitUntil(() => data.isLoadFinish);
            Debug.Log("Resource load is done.");

            gameObject.AddComponent<CardDatabase>();
            yield return null;
            Debug.Log("card database is ready.");

            matchingView.FlavorViewerInitialize(4, 8);
        }
    }

}
