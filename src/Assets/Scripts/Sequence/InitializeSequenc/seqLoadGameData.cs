/*
 * Unloads any earlier game data, starts the sequence music and begins a fresh game-data load in
 * Start, then polls that load in Update. On the first frame the load reports finished, it reads
 * SystemSetting's game mode, sets that mode's flags and requests the scene for it. The room modes
 * keep the already loaded sequence data, while every other mode unloads it before the load begins.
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

public class seqLoadGameData : cSequence
{
    /// <summary>
    /// Set on the first frame the load is finished, so the mode switch and its scene request run
    /// only once.
    /// </summary>
    private bool _next;
    // Use this for initialization
    void Start()
    {
        m_strSeqName = "LoadGame";
        ResourceManager.Instance.ResourceLoadGameData.Unload();
        SoundManager.Instance.playBgmSequence();
        // Room and room-retry keep the sequence data; any other mode unloads it before the new
        // game-data load starts.
        switch(SystemSetting.Instance.GameMode)
        {
            case SystemSetting.eGameMode.kGAME_ROOM:
            case SystemSetting.eGameMode.kGAME_ROOM_RETRY:
                break;
            default:
                ResourceManager.Instance.ResourceLoadSequenceData.Unload();
                break;
        }

        // Runs after the unloads above; Update then waits on isLoadFinish of this same game-data
        // resource.
        ResourceManager.Instance.LoadStartGameData();
    }
    // Update is called once per frame
    void Update()
    {
        if (_next == false && ResourceManager.Instance.ResourceLoadGameData.isLoadFinish)
        {
            _next = true;
            // A mode with no case below requests no scene, and because _next is already true,
            // nothing is tried again on later frames.
            switch (SystemSetting.Instance.GameMode)
            {
                // Debug, tutorial and test all reset the settings, clear bSecurity and go to
                // devTestGame; of the three, only debug sets bDebug to true.
                case SystemSetting.eGameMode.kGAME_DEBUG:

                    SystemSetting.Instance.reset();

                    SystemSetting.Instance.bDebug = true;

                    SystemSetting.Instance.bSecurity = false;

                    SceneSystem.Instance.requestNextScene("devTestGame");
                    break;
                case SystemSetting.eGameMode.kGAME_TUTORIAL:

                    SystemSetting.Instance.reset();

                    SystemSetting.Instance.bDebug = false;

                    SystemSetting.Instance.bSecurity = false;

                    SceneSystem.Instance.requestNextScene("devTestGame");
                    break;

                case SystemSetting.eGameMode.kGAME_TEST:

                    SystemSetting.Instance.reset();

                    SystemSetting.Instance.bDebug = false;

                    SystemSetting.Instance.bSecurity = false;

                    SceneSystem.Instance.requestNextScene("devTestGame");
                    break;

                // Random mode also sets bRelease and, unlike the other reset modes, turns
                // bSecurity on after the reset.
                case SystemSetting.eGameMode.kGAME_RANDOM:
                    //(マッチング画面に戻ってきた場合用
                    SystemSetting.Instance.reset();

                    SystemSetting.Instance.bDebug = false;

                    SystemSetting.Instance.bRelease = true;

                    SystemSetting.Instance.bSecurity = true;

                    SceneSystem.Instance.requestNextScene("devTestGame");
                    break;

                // Room modes skip reset, so settings from the previous scene carry over; retry
                // also sets bRoomMake and leaves bDebug as it was.
                case SystemSetting.eGameMode.kGAME_ROOM:
                    SystemSetting.Instance.bSecurity = false;

                    SystemSetting.Instance.bDebug = false;

                    SceneSystem.Instance.requestNextScene("RoomInput");
                    break;

                case SystemSetting.eGameMode.kGAME_ROOM_RETRY:
                    SystemSetting.Instance.bSecurity = false;

                    SystemSetting.Instance.bRoomMake = true;

                    SceneSystem.Instance.requestNextScene("RoomInput");
                    break;
            }
        }
    }
}
