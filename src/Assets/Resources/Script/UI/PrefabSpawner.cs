/*
 * Test spawner that downloads an asset bundle or reuses a cached one, takes the GameUI_Phase
 * prefab from it, places an instance under this object and plays its gameui_phase_01_to_02 state
 * once. The load coroutine sets animator only after instantiating, and that is what enables the
 * OnGUI button. Both playback paths use AnimatorPlayAndCallbackOnEnd, which passes the state name
 * to the callback when the state ends outside a transition.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class PrefabSpawner : MonoBehaviour
{
	[SerializeField] private string prefabPath = "GameUI_Phase";

	private Animator	animator;

	/// <summary>
	/// Passed to LoadFromCacheOrDownload: a cached bundle is reused only when this number matches,
	/// so raising it forces a fresh download.
	/// </summary>
	private int version = 0;	//---バージョン管理に使う

	[SerializeField] private Rect guiRect = new Rect(0.0f, 0.0f, 100.0f, 100.0f);

	private GameObject	_prefabGO;

	/// <summary>
	/// 開始
	/// </summary>
	void Start()
	{
		//---アセットバンドルをロード
		StartCoroutine(load());
	}
	
	/// <summary>
	/// フレーム更新
	/// </summary>
	void Update()
	{
		
	}

	/// <summary>
	/// テスト用
	/// </summary>
	void OnGUI()
	{
		// animator stays null until load has instantiated the prefab, so the button does nothing
		// before then.
		if (GUI.Button(guiRect, "play animation") && animator != null)	// ロード中はロードを止めない
		{
			// Stops any earlier playback, so its callback does not fire once the new playback
			// starts.
			StopAllCoroutines();
			StartCoroutine(
				AnimatorPlayAndCallbackOnEnd(animator, "gameui_phase_01_to_02", (whatIsNameOfEndedAnimation) =>
					{
						Debug.Log("I was played from GUI:" + whatIsNameOfEndedAnimation);
					}
				)
			);
		}
	}
	
	/// <summary>
	/// アセットバンドルを呼び出してアセットからオブジェクトを取得、生成
	/// </summary>
	/// <returns>コルーチン</returns>
	private IEnumerator load()
    {
        //---事前にローカルキャッシュ（プレイヤーデータが保存される場所）が使える状態か確認する
        while (!Caching.ready)
        {
            yield return null;
        }

        //---Webパスを指定してAssetBundleをロード。
        var url = "https://files.example/s/testgameui?dl=1";
        using (WWW www = WWW.LoadFromCacheOrDownload(url, version))
        {
            yield return www;

            //---エラーが起きていたら異常を吐くようにしてループ終了
            if (www.error != null)
            {
                // Throwing ends the coroutine, so nothing is instantiated after a failed download.
                throw new UnityException("WWW download had an error" + www.error);
            }
            
            //---エラーが起きていなかったらAssetBundleを作成　そこからオブジェクトを作る
            AssetBundle bundle = www.assetBundle;
            _prefabGO =  bundle.LoadAsset<GameObject>("GameUI_Phase");
			//---WWWで取得したAssetBundleインスタンスもロードしたオブジェクトもメモリ上にあるので一旦開放
			bundle.Unload(false);
        }

        //---プレファブを実際につくる
		GameObject prefab = _prefabGO;
        GameObject go = Instantiate(prefab) as GameObject;

		RectTransform rectTransform = go.GetComponent<RectTransform>();
		rectTransform.SetParent(this.transform);
		// SetParent keeps the world position by default, so the local position is zeroed
		// afterwards to place the instance at this object's origin.
		rectTransform.localPosition = Vector3.zero;

		animator = go.GetComponent<Animator>();

		StartCoroutine(
			AnimatorPlayAndCallbackOnEnd(animator, "gameui_phase_01_to_02", (whatIsNameOfEndedAnimation) => 
				{
					Debug.Log("done:" + whatIsNameOfEndedAnimation);
				}
			)
		);
    }

	
	/// <summary>
	/// テストコルーチン
	/// </summary>
	/// <param name="animator">アニメーター</param>
	private IEnumerator test(Animator animator)
	{
		animator.Play("gameui_phase_01_to_02");

		// Logs 0 to 9 over ten frames, so the end check starts ten frames after Play.
		for (int i = 0; i < 10; i++)
		{
			Debug.Log(i);
			yield return null;
		}

		yield return new WaitWhile(() => animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.gameui_phase_01_to_02"));
		
        Debug.Log("Finish");  
	}

	/// <summary>
	/// アニメーション再生の完了時にCallBackを非同期で呼ぶ。
	/// コールバックに渡される引数はanimationNameで渡された引数と一致します。
	/// </summary>
	/// <param name="animator">animator.</param>
	/// <param name="animationName">アニメーター名</param>
	/// <param name="callback">コールバック関数</param>
	private IEnumerator AnimatorPlayAndCallbackOnEnd(Animator animator, string animationName, UnityAction<string> callback)
	{
		// 最初の1フレーム目は無視されることがあるので
		animator.Play(animationName);
		yield return null;

		var isCurrentAnimationNameIs = animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + animationName);

		// 終了まで待機
		yield return new WaitWhile(() => animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + animationName));

		// 遷移していない時に呼ぶ
		if (callback != null && !animator.IsInTransition(0))
		{
			callback(animationName);
		}
		yield break;
	}
}
