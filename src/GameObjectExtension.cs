using UnityEngine;

// GameObject の拡張（SetActive と対になる GetActive）
public static class GameObjectExtension
{
	public static bool GetActive( this GameObject obj )
	{
		return obj.activeSelf;
	}
}
