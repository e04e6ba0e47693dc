/*
 * Gallery screen that sets its sequence name, draws the base debug label and offers a Next button
 * that loads Home.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// ギャラリー画面
public class seqCollection : cSequence
{
	// ギャラリー
	public seqCollection() { }

	// Use this for initialization
	void Start ()
	{
		m_strSeqName = "Collection";
	}

	public void OnGUI()
	{
		base.OnGUI();

		if (GUILayout.Button("Next", GUILayout.Height(50)))
		{
			SceneManager.LoadScene("Home");
		}
	}
}
