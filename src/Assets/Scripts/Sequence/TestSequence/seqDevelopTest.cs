/*
 * A developer menu that first checks the saved unique code with SocialSv. A reply of 1 goes to
 * name entry, a negative reply goes to an error scene, and 0 leads to a user-data request. The
 * menu buttons are drawn only after that user data comes back enabled. Each button sets
 * SystemSetting flags, and sometimes the game mode, before it loads a scene directly. The buttons
 * that go through LoadGameData rely on seqLoadGameData reading GameMode to choose the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FennefenChallenge2019.Systems;
using FennefenChallenge2019.Systems.Resource;
using FennefenChallenge2019.Utility;
using FennefenChallenge2019.Utility.Sound;
using FennefenChallenge2019.Utility.AssetBundle;
using FennefenChallenge2019.Utility.XML;

public class seqDevelopTest : cSequence
{
    /// <summary>
    /// Set only by the user-data callback, so it stays false while waiting and after any failure,
    /// which keeps all buttons hidden.
    /// </summary>
    private bool _success;
    // Use this for initialization
    void Start()
    {
        m_strSeqName = "DevelopTest";

        SocialSv.Instance.IsAvailableUniqueCode(
            uniqueCode: SaveDataSystem.getUniqueCode(),
            complete: () =>
            {

                if (SocialSv.isAvailableUniqueCode == 1)
                {
                    SceneSystem.Instance.requestNextScene("NameEntry");
                }
                if (SocialSv.isAvailableUniqueCode == 0)
                {
                    // A nested request that runs only after the availability check returned 0.
                    SocialSv.Instance.GetUserData(
                        uniqueCode: SaveDataSystem.getUniqueCode(),
                        complete: () =>
                        {
                            // Enabled user data reveals the menu; otherwise the error scene for
                            // this screen is requested.
                            if (SocialSv.UserData.Enable == true)
                            {
                                _success = true;
                            }
                            else
                            {
                                SceneSystem.Instance.errorScene(SceneSystem.ERROR_DEVELOP_TEST_GET_USER_DATA);
                            }

                        }
                    );
                }

                if (SocialSv.isAvailableUniqueCode < 0)
                {
                    SceneSystem.Instance.errorScene(SceneSystem.ERROR_DEVELOP_TEST_IS_AVAILABLE_UNIQUE_CODE);
                }


            }
            );
    }
    public void OnGUI()
    {
        base.OnGUI();
        // The base GUI is still drawn before this early return.
        if (_success == false)
        {
            return;
        }

        if (GUILayout.Button("TestGame", GUILayout.Height(50)))
        {
            // TestGame and TutorialGame set the same flags here; seqLoadGameData then resets the
            // settings for both and sends both to devTestGame.
            SystemSetting.Instance.bDebug = false;

            SystemSetting.Instance.bSecurity = false;

            SystemSetting.Instance.GameMode = SystemSetting.eGameMode.kGAME_TEST;
            SceneManager.LoadScene("LoadGameData");
        }
        if (GUILayout.Button("TutorialGame", GUILayout.Height(50)))
        {
            SystemSetting.Instance.bDebug = false;

            SystemSetting.Instance.bSecurity = false;

            SystemSetting.Instance.GameMode = SystemSetting.eGameMode.kGAME_TUTORIAL;
            SceneManager.LoadScene("LoadGameData");
        }
        // ComBattle and NameEntry load their scenes directly and leave GameMode unchanged.
        if (GUILayout.Button("ComBattle", GUILayout.Height(50)))
        {
            SystemSetting.Instance.bDebug = false;
            SceneManager.LoadScene("ComBattle");
        }
        if (GUILayout.Button("NameEntry", GUILayout.Height(50)))
        {
            SystemSetting.Instance.bDebug = true;
            SceneManager.LoadScene("NameEntry");
        }
        if (GUILayout.Button("TestUI"))
        {
            SceneManager.LoadScene("devTestUI");
        }
        if (GUILayout.Button("RoomCheck"))
        {
            SceneManager.LoadScene("devNetworkRoom");
        }
        if (GUILayout.Button("DownloadTest"))
        {
            SceneManager.LoadScene("devAssetBundleDownload");
        }
        if (GUILayout.Button("HttpsConnectTest"))
        {
            SceneManager.LoadScene("devTestHttps");
        }
        // kGAME_DEBUG makes seqLoadGameData reset the settings and set bDebug true again there.
        if (GUILayout.Button("TestCard", GUILayout.Height(50)))
        {
            SystemSetting.Instance.bDebug = true;

            SystemSetting.Instance.bSecurity = false;

            SystemSetting.Instance.GameMode = SystemSetting.eGameMode.kGAME_DEBUG;
            SceneManager.LoadScene("LoadGameData");
        }
        if (GUILayout.Button("Live2D", GUILayout.Height(50)))
        {
            SceneManager.LoadScene("Live2DTest");
        }
        if (GUILayout.Button("Twitter", GUILayout.Height(50)))
        {
            SceneManager.LoadScene("Result");
        }
        if (GUILayout.Button("Back to Game", GUILayout.Height(50)))
        {
            // Both data sets are unloaded so the normal flow from Logo loads them again;
            // bBackToGame is set before leaving.
            ResourceManager.Instance.ResourceLoadGameData.Unload();
            ResourceManager.Instance.ResourceLoadSequenceData.Unload();

            SystemSetting.Instance.bBackToGame = true;
            SceneManager.LoadScene("Logo");
        }
    }
}
