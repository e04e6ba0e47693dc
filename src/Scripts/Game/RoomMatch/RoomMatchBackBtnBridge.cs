/*
 * Clones the room-match back-button prefab from ResourceManager and lets callers attach click
 * handlers, which AddListener stacks rather than replaces.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RoomMatchBackBtnBridge : MonoBehaviour
{
	[SerializeField]
	private Button _btnBack = null;

	public void setBackBtn(UnityAction call)
	{
		_btnBack.onClick.AddListener(call);
	}

	public static RoomMatchBackBtnBridge Instantiate()
	{
		GameObject prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceRoomMatch.prefabBackBtn;
		GameObject go = Instantiate(prefab) as GameObject;

		return go.GetComponent<RoomMatchBackBtnBridge>();
	}
}
