using UnityEngine;
using UnityEngine.SceneManagement;
using FennefenChallenge2019.Systems;
using FennefenChallenge2019.Utility;
using UnityEngine.Advertisements;

public class seqInitialize : cSequence
{
    private string _unityAdsiosID = "YOUR_UNITY_ADS_IOS_GAME_ID";
    private string _unityAdsAndroidID = "YOUR_UNITY_ADS_ANDROID_GAME_ID";

    // Use this for initialization
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        m_strSeqName = "Initialize";
        var cScopeFrame = Resources.Load("Prefab/Game/CanvasCineScopeFrame") as GameObject;
        GameObject cCanvasCineScopeFrame = Instantiate(cScopeFrame);
        DontDestroyOnLoad(cCanvasCineScopeFrame);

        //UnityAds対応はiPhone Android Universal Windowsアプリケーションのみ対応
        if (Advertisement.isSupported)
        {
        }
        else
        {
            Debug.Log("プラットフォームがUnityAdsに対応していません");
        }
    }

    // Update is called once per frame
    void Update()
    {
#if UNITY_STANDALONE_WIN || UNITY_STANDALONE_OSX
        SceneManager.LoadScene("devTitle");
#elif UNITY_WEBGL
        if (cDefine.Debug == false)
        {
            SceneManager.LoadScene("Logo");
        }
#elif UNITY_WIN || UNITY_MAC
        SceneManager.LoadScene("Logo");
#else
        SceneManager.LoadScene("Logo");
#endif
    }
    void OnGUI()
    {
        if (cDefine.Debug)
        {
            if (GUILayout.Button("NextScene", GUILayout.Height(50)))
            {
                SceneManager.LoadScene("Login");
            }
            if (GUILayout.Button("ClearCache", GUILayout.Height(50)))
            {
                Caching.ClearCache();
            }
            if (GUILayout.Button("ClearLocalSave", GUILayout.Height(50)))
            {
                SaveDataSystem.clear();
            }
        }
    }
}
