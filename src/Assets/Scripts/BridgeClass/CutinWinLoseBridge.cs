/*
 * Loads the CutinWinLose prefab and returns its bridge, which plays the Animator state "Winner".
 * setPlayerName writes the name into the text first, while setWinLose plays the state without
 * touching the text.
 */
using Utility;
using UnityEngine;
using UnityEngine.UI;

public class CutinWinLoseBridge : MonoBehaviour
{
	[SerializeField] private Text m_PlayerName = null;

	[SerializeField] private Animator animator = null;

	public static CutinWinLoseBridge Instantiate()
	{
		var obj = Resources.Load<GameObject>("Prefab/CutinWinLose");
		GameObject b = GameObject.Instantiate(obj);
		return b.GetComponent<CutinWinLoseBridge>();
	}

	/// <summary>
	/// プレイヤー名未使用
	/// </summary>
	public void setWinLose()
	{
		animationPlay();
	}

	/// <summary>
	/// プレイヤー名を設定→アニメーション再生
	/// </summary>
	/// <param name="name">プレイヤー名</param>
	public void setPlayerName( string name )
	{
		// The text is assigned only when it differs from the given name.
		if (m_PlayerName.text != name)
		{
			m_PlayerName.text = name;
		}
		animationPlay();
	}

	public void animationPlay()
	{
		animator.Play("Winner");
	}
}
