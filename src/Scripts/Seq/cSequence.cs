/*
 * Base for screen sequences: holds the sequence name and, when both debug flags are set outside
 * the tutorial, draws it near the bottom-left of the screen.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class cSequence : MonoBehaviour
{
	public string	m_strSeqName;

	void Awake() { }
	// Use this for initialization
	void Start()
	{
	}

	public void OnGUI()
	{
		if (cDefine.Debug &&
			SingletonMonoBehaviour<SystemSetting>.Instance.GameMode != SystemSetting.eGameMode.kGAME_TUTORIAL)
		{
			if(cDefine.DebugWord)
				GUI.Label(new Rect(10, Screen.height - 32, 300, 20), m_strSeqName);
		}
	}
}
