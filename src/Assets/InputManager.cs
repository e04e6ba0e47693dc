/*
 * Registers itself as the singleton in Awake, survives scene loads, and reports left-button
 * presses and pointer position from Unity's Input.
 */
using UnityEngine;

// 入力（マウス・タッチ）
public class InputManager : SingletonMonoBehaviour<InputManager>
{
	void Awake()
	{
		initialize();
		DontDestroyOnLoad(this);
	}

	// 押した瞬間
	public bool isTriggerMouseDown()
	{
		return Input.GetMouseButtonDown(0);
	}

	// 画面座標（左下原点）
	public Vector3 getMousePosition()
	{
		return Input.mousePosition;
	}
}
