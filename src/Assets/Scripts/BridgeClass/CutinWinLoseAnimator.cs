/*
 * Asks SoundManager for the game-end sound and result BGM.
 */
using UnityEngine;

public class CutinWinLoseAnimator : MonoBehaviour {

	public void PlaySE()
	{
		SoundManager.Instance.createGameEnd();
		SoundManager.Instance.playBgmResult();
	}
}
