/*
 * Runs a short step sequence, one step per Update: it waits a frame, unloads the sequence data,
 * starts a new load, then polls until the load finishes. It then routes by ResourceManager's
 * resource state. In the init state it first asks SocialSv whether the saved unique code is
 * available, and the reply picks the name entry, the title or an error scene. _frame drives the
 * steps, and _next stops routing after the first finished frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FennefenChallenge2019.Systems;
using FennefenChallenge2019.Systems.Resource;
using FennefenChallenge2019.Utility;
using FennefenChallenge2019.Utility.Sound;
using FennefenChallenge2019.Utility.AssetBundle;
using FennefenChallenge2019.Utility.XML;

public class seqLoadSequenceData : cSequence
{
    /// <summary>
    /// Step counter: 0 waits, 1 unloads, 2 starts the load, and 3 or more polls for completion.
    /// </summary>
    private int _frame;
    private bool _next;
    // Use this for initialization
    void Awake()
    {
        // A leftover lobby test object from an earlier scene is destroyed if found; Find returns
        // null when it is absent.
        var tempLobbyObject = GameObject.Find("LobbyTestObject");
        if (tempLobbyObject != null)
        {
            GameObject.Destroy(tempLobbyObject);
        }
    }
    void Start()
    {
        m_strSeqName = "LoadSequence";
    }
    // Update is called once per frame
    void Update()
    {
        switch (_frame)
        {
            //一瞬間の待ち時間
            case 0:
                // Lets one frame pass before the unload.
                _frame++;
                break;
            case 1:
                ResourceManager.Instance.ResourceLoadSequenceData.Unload();
                _frame++;
                break;
            case 2:
                // Trace: frame 0 waits, frame 1 unloads, frame 2 starts the load, and from frame 3
                // the default case checks isLoadFinish.
                ResourceManager.Instance.LoadStartSequenceData();
                _frame++;
                break;
            default:
                if (_next == false && ResourceManager.Instance.ResourceLoadSequenceData.isLoadFinish == true)
                {
                    switch (ResourceManager.Instance.ResourceState)
                    {
                        case ResourceManager.eResourceState.kSTATE_DEBUG:
                            SystemSetting.Instance.bDebug = true;
                            SceneSystem.Instance.requestNextScene("DevelopTest");
                            break;

                        case ResourceManager.eResourceState.kSTATE_INIT:
                            // Asynchronous: _next is set right after this call returns, so only
                            // the callback makes the scene request, and only once.
                            SocialSv.Instance.IsAvailableUniqueCode(
                                uniqueCode: SaveDataSystem.getUniqueCode(),
                                complete: () =>
                                {

                                    // A reply of 1 goes to NameEntry, 0 to Title and a negative
                                    // value to the error scene; a positive value other than 1
                                    // requests nothing.
                                    if (SocialSv.isAvailableUniqueCode == 1)
                                    {
                                        SceneSystem.Instance.requestNextScene("NameEntry");
                                    }
                                    if (SocialSv.isAvailableUniqueCode == 0)
                                    {
                                        SceneSystem.Instance.requestNextScene("Title");
                                    }

                                    if (SocialSv.isAvailableUniqueCode < 0)
                                    {
                                        SceneSystem.Instance.errorScene(SceneSystem.ERROR_LOAD_SEQ_DATA_IS_AVAILABLE_UNIQUE_CODE);
                                    }


                                }
                                );

                            break;
                        case ResourceManager.eResourceState.kSTATE_TITLE:
                            SceneSystem.Instance.requestNextScene("Title");
                            break;

                        case ResourceManager.eResourceState.kSTATE_RESULT:
                            SceneSystem.Instance.requestNextScene("Result", true);
                            break;
                        case ResourceManager.eResourceState.kSTATE_ERROR:
                            // Shows an OK-only error window; the localized title and message are
                            // passed through SystemSetting, and seqErrorWindow reads them in its
                            // Start.
                            SystemSetting.Instance.bYesNoWindow = false;

                            SystemSetting.Instance.strErrorTitle = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorConnect);
                            SystemSetting.Instance.strErrorMessage = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorNotMatching);

                            SceneSystem.Instance.requestNextScene("ErrorWindow");
                            break;
                    }
                    // Set for every state, including any without a case, so no state is routed
                    // twice.
                    _next = true;
                }
                break;
        }

    }
}
