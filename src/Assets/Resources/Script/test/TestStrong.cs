/*
 * Strong-attack cut-in that fires the In trigger and its sound 0.3 seconds after its first Update,
 * then destroys itself once 2.3 seconds have passed and the animator's current state has played
 * through.
 */
using UnityEngine;
using UnityEngine.UI;

using ExitGames.Client.Photon;

using Utility;


/// <summary>
/// 強攻撃カットイン
/// </summary>
public class TestStrong : Utility.Behaviour
{
	[SerializeField] Animator		_Animator;

	private bool _AnimStart = false;
	private float _Timeline = 0.0f;


	/// <summary>
	/// 最初のフレームの画面の更新の前に更新
	/// </summary>
	void Start()
	{
	
	}

	/// <summary>
	/// フレーム更新
	/// </summary>
	void Update()
	{
		// Counts from the first Update; both marks are measured from it, and the destroy also
		// needs the current state's normalizedTime to reach 1, meaning one full play.
		_Timeline += Time.deltaTime;

		//---アニメーションを開始したか
		if (!_AnimStart)
		{
			//---0.3秒後に再生
			if (_Timeline > 0.3f)
			{
				// startAnim sets _AnimStart, so the trigger and the sound fire only once.
				startAnim();
			}
		}
		else
		{
			//---2.3sec後に終了
			if (_Timeline > 2.3f)
			{
				//---アニメーションの状態ステート情報を取得
				if (_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
				{
					//--ゲームオブジェクトを破棄
					Utility.Instantiate.Destroy(gameObject);
				}
			}
		}
	}

	/// <summary>
	/// アニメーションを再生する
	/// </summary>
	public void startAnim()
	{
		_AnimStart = true;
		_Animator.SetTrigger("In");

		SingletonMonoBehaviour<SoundManager>.Instance.createCutinStrong();
	}

	/// <summary>
	/// 同期
	/// </summary>
	private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
	}
}
