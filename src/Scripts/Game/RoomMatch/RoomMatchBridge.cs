/*
 * Clones the room-match menu prefab from ResourceManager and exposes its create and enter buttons;
 * each setter adds another click listener, so repeated calls make one click run several handlers.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RoomMatchBridge : MonoBehaviour
{
	[SerializeField]
	private Button _btnCreate = null;
	[SerializeField]
	private Button _btnEnter = null;

	public static RoomMatchBridge Instantiate()
	{
		GameObject prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceRoomMatch.prefabRoomMatch;
		GameObject go = Instantiate(prefab) as GameObject;

		return go.GetComponent<RoomMatchBridge>();
	}

	//-------------------------------
	public void setCreateButton(UnityAction call)
	{
		_btnCreate.onClick.AddListener(call);
	}

	//-------------------------------
	public void setEnterButton(UnityAction call)
	{
		_btnEnter.onClick.AddListener(call);
	}
}
