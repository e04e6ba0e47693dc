using UnityEngine;

// 入力（マウス・タッチ）。シーンに置かなくても最初の参照で作られる
public class InputManager : SingletonMonoBehaviour<InputManager>, ISingletonAutoCreate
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
