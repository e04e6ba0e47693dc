/*
 * Plays a named Animator state from code and raises OnPlayEnd when layer 0 leaves that state;
 * OnPlaySE is a separate event that the bridges attach sound playback to. Play starts a coroutine
 * that plays the state, skips one frame, waits while the state is still current, then fires
 * OnPlayEnd unless the Animator is in a transition.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace GameOverray
{
	[RequireComponent(typeof(Animator))]
	/// <summary>
	/// コードからアニメーターのステートに遷移できるやつ
	/// </summary>
	public class AnimatorPlayOneShot : MonoBehaviour
	{
		[SerializeField] private Animator animator;					//---アニメーター
		public UnityEvent OnPlayEnd;
		public UnityEvent OnPlaySE;

		/// <summary>
		/// アニメーション
		/// </summary>
		/// <param name="animationStateName">アニメーター内に設定したステート名</param>
		public void Play(string animationStateName)
		{
			StartCoroutine(AnimatorPlayAndCallbackOnEnd(animationStateName));
		}

		/// <summary>
		/// サウンド
		/// </summary>
		public void PlaySE()
		{
			if (OnPlaySE != null)
			{
				OnPlaySE.Invoke();
			}
		}

		/// <summary>
		/// コンポーネント追加時に自動で呼ばれる
		/// </summary>
		void Reset()
		{
			// Reset runs in the editor when the component is added or reset, filling in the
			// Animator that RequireComponent guarantees.
			animator = GetComponent<Animator>();
		}

		/// <summary>
		/// アニメーション再生の完了時にOnPlayEndを非同期で呼ぶ。
		/// </summary>
		/// <param name="animationStateName">アニメーター内に設定したステート名</param>
		private IEnumerator AnimatorPlayAndCallbackOnEnd(string animationStateName)
		{
			// 最初の1フレーム目は無視されることがあるので
			animator.Play(animationStateName);
			// Skipping a frame gives the Animator time to enter the state. If the state never
			// becomes current, the wait below ends at once. State names are matched under the
			// layer name Base Layer.
			yield return null;

			var isCurrentAnimationNameIs = animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + animationStateName);

			// 終了まで待機
			yield return new WaitWhile(() => animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer." + animationStateName));

			// 遷移していない時に呼ぶ
			if (OnPlayEnd != null && !animator.IsInTransition(0))
			{
				OnPlayEnd.Invoke();
			}
			yield break;
		}
	}
}
