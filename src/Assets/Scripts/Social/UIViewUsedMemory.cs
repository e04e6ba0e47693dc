/*
 * Debug overlay shown only outside the tutorial and when DebugWord is on. It draws a memory label
 * and a "Profile" button; pressing the button formats _size as KB and as MB (divided by 1024) into
 * the label.
 */
using UnityEngine;

public class UIViewUsedMemory : MonoBehaviour
{

	[SerializeField]
	private GUIStyle _fpsStyle;

	string _UseMemory;

	void OnGUI()
	{


		if( SystemSetting.eGameMode.kGAME_TUTORIAL!=SingletonMonoBehaviour<SystemSetting>.Instance.GameMode )
		{
			if(cDefine.DebugWord)
			{
				GUILayout.Label( _UseMemory, _fpsStyle );

				GUILayout.BeginArea(new Rect(8,Screen.height-50 ,50, Screen.height-16-32 ));
				if(GUILayout.Button("Profile",GUILayout.Height(50)))
				{
				float _size = 0;
					_UseMemory = _size+"KB  " + _size / 1024 + "MB";

				}

				GUILayout.EndArea();
			}

		}
	}
}
