/*
 * Offline preview scene: Start spawns one girl prefab at a fixed position, and nothing else runs
 * afterwards.
 */
using UnityEngine;

/// <summary>
/// 着せ替え変更のテストプログラム
/// </summary>
public class AppPreview : MonoBehaviour {

	void Start()
	{
		PhotonNetwork.offlineMode = true;

		var obj = Resources.Load<GameObject>("Prefab/Game/GirlObjectPrefab");
		GameObject b = GameObject.Instantiate(obj) as GameObject;
		b.transform.position = new Vector3( 0.0f, 73.0f, 4.35f );
	}


	void Update()
	{
	}
}
