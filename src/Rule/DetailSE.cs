/*
 * Plays the card-detail sound through the shared sound manager.
 */
using UnityEngine;
public class DetailSE : MonoBehaviour
{
	//* Public Methods *//

	// カード詳細閲覧時の音を鳴らします
	public void playDetailSE()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.createCardDetail();
	}

}
