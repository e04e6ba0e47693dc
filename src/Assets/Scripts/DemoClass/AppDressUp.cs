/*
 * Offline test scene: Start spawns one girl prefab at a fixed position and registers it as
 * GlobalSpace's player girl. Each button handler adds a CardParam carrying 3 points of one kind
 * through addEmotionParam.
 */
using UnityEngine;

/// <summary>
/// 着せ替え変更のテストプログラム
/// </summary>
public class AppDressUp : MonoBehaviour {


	private GirlObject _girlObject;

	void Start()
	{
		PhotonNetwork.offlineMode = true;

		var obj = Resources.Load<GameObject>("Prefab/Game/GirlObjectPrefab");
		GameObject b = GameObject.Instantiate(obj) as GameObject;
		b.transform.position = new Vector3( 0.0f, 73.0f, 4.35f );

		_girlObject = b.GetComponent<GirlObject>();
		SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl = _girlObject;
	}


	void Update()
	{
	}

	public void OnDressUp()
	{
		CardParam card = new CardParam();

		card.setTunderePoint( 3 );
		_girlObject.addEmotionParam( card );
	}

	public void OnDressUpOzy()
	{
		CardParam card = new CardParam();

		card.setOzyousamaPoint( 3 );
		_girlObject.addEmotionParam( card );
	}
}
