/*
 * Entry screen drawn with immediate-mode GUI: a button checks the saved unique code with the
 * server and then loads NameEntry or Home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class seqWorldEntry : cSequence {
	HttpsServerConnect m_Https;

	private void Start() {
        m_strSeqName = "WorldEntry";
        m_Https = new HttpsServerConnect();
    }

    public void OnGUI () {
        base.OnGUI();

        if (GUILayout.Button ("Next", GUILayout.Height (50))) {
            SystemSetting.Instance.bDebug = false;
            // getRequest returns the response text, and only an exact "true" counts; the request
            // is sent even when the code is "NULL".
            bool bFlag = m_Https.getRequest (ServerAddress.IsAvailableUniqueCode, "UniqueCode=" + SaveDataSystem.getUniqueCode () + "&") == "true";
            if (SaveDataSystem.getUniqueCode () == "NULL" || bFlag == true) {
                SceneManager.LoadScene ("NameEntry");
            } else {
                SceneManager.LoadScene ("Home");
            }
        }
	}
}
