/*
 * Plays the card-detail sound through SoundManager when OnSE is called.
 */
using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// カードの説明
/// </summary>
public class Detail : MonoBehaviour {

	public void OnSE() {
		SingletonMonoBehaviour<SoundManager>.Instance.createCardDetail();
	}

}
