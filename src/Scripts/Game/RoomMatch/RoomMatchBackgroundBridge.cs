/*
 * Clones the room-match background prefab held by ResourceManager and returns its component; it
 * does nothing else.
 */
using UnityEngine;

public class RoomMatchBackgroundBridge : MonoBehaviour
{
	public static RoomMatchBackgroundBridge Instantiate()
	{
		GameObject prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceRoomMatch.prefabBackground;
		GameObject go = Instantiate(prefab) as GameObject;

		return go.GetComponent<RoomMatchBackgroundBridge>();
	}
}
