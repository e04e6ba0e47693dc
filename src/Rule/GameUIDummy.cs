/*
 * Sets up a test battle scene in Photon offline mode. It spawns one girl prefab from Resources for
 * the player on the front layer and three more for the enemy anchors on the background. It places
 * a chant effect on each character at that character's resulting pose.
 */
using UnityEngine;

public class GameUIDummy : MonoBehaviour
{
	[SerializeField]	private BackgroundBridge	_background;
	[SerializeField]	private DetailViewBridge	_detail;
	[SerializeField]	private FrontgroundBridge	_front;
	[SerializeField]	private TimergroundBridge	_timer;

	// Use this for initialization
	private void
	Start()
	{
		// Offline mode lets PhotonNetwork calls run without a server connection.
		PhotonNetwork.offlineMode					= true;
		GameObject girl								= Resources.Load<GameObject>("Prefab/Game/GirlObjectPrefab");

		GameObject player							= Instantiate(girl);
		_front.SetPlayerCharacter( player );
		EffectActionChantBridge chant				= EffectActionChantBridge.Instantiate();
		// The effect is positioned after the character is parented, so it copies the pose the
		// anchor gave the character.
		chant.transform.position					= player.transform.position;
		chant.transform.rotation					= player.transform.rotation;

		GameObject enemy							= Instantiate(girl);
		_background.SetEnemy1( enemy );
		chant										= EffectActionChantBridge.Instantiate();
		chant.transform.position					= enemy.transform.position;
		chant.transform.rotation					= enemy.transform.rotation;
		enemy										= Instantiate(girl);
		_background.SetEnemy2( enemy );
		chant										= EffectActionChantBridge.Instantiate();
		chant.transform.position					= enemy.transform.position;
		chant.transform.rotation					= enemy.transform.rotation;
		enemy										= Instantiate(girl);
		_background.SetEnemy3( enemy );
		chant										= EffectActionChantBridge.Instantiate();
		chant.transform.position					= enemy.transform.position;
		chant.transform.rotation					= enemy.transform.rotation;
	}
	// Update is called once per frame
	private void
	Update ()
	{
	}

}
