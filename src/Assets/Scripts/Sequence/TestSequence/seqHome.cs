/*
 * A debug home menu drawn with immediate-mode GUI. Each button changes SystemSetting's debug or
 * release flags where needed and loads its scene directly through SceneManager, without going
 * through SceneSystem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FennefenChallenge2019.Systems;
using FennefenChallenge2019.Utility;

public class seqHome : cSequence
{
    private HttpsServerConnect m_Https;
    // Use this for initialization
    void Start()
    {
        m_strSeqName = "Home";

        m_Https = new HttpsServerConnect();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnGUI()
    {
        base.OnGUI();
        if (GUILayout.Button("Tutorial", GUILayout.Height(50)))
        {
            SystemSetting.Instance.bDebug = false;
        }

        if (GUILayout.Button("ComBattle", GUILayout.Height(50)))
        {
            SystemSetting.Instance.bDebug = false;
            SystemSetting.Instance.bRelease = true;
            SceneManager.LoadScene("ComBattle");
        }

        // Loads devTestGame directly and skips LoadGameData, so GameMode is neither set nor read
        // on this path.
        if (GUILayout.Button("RandomMatch", GUILayout.Height(50)))
        {
            SystemSetting.Instance.bDebug = false;
            SystemSetting.Instance.bRelease = true;
            SceneManager.LoadScene("devTestGame");
        }
        // Room, Ranking, Collection and Credit leave every flag unchanged.
        if (GUILayout.Button("RoomMatch", GUILayout.Height(50)))
        {
            SceneManager.LoadScene("Room");
        }
        if (GUILayout.Button("Ranking", GUILayout.Height(50)))
        {
            SceneManager.LoadScene("Ranking");
        }
        if (GUILayout.Button("Collection", GUILayout.Height(50)))
        {
            SceneManager.LoadScene("Collection");
        }
        // Clears bDebug here, while DevelopTest's NameEntry button sets it to true.
        if (GUILayout.Button("NameEntry", GUILayout.Height(50)))
        {
            SystemSetting.Instance.bDebug = false;
            SceneManager.LoadScene("NameEntry");
        }

        if (GUILayout.Button("Credit", GUILayout.Height(50)))
        {
            SceneManager.LoadScene("Credit");
        }

    }
}
