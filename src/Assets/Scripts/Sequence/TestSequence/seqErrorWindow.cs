/*
 * Shows an error dialog built from SystemSetting's error title and message. It has a single OK
 * button, or Yes and No buttons when bYesNoWindow is true. Start locks SceneSystem's scene
 * requests, removes lobby objects and stops all four music tracks. Each button releases the lock
 * before it requests the next scene, and OnDestroy also releases it. OK unloads the loaded data
 * and goes to Logo, Yes unloads it and goes to ClearCache, and No goes to Title.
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

public class seqErrorWindow : cSequence
{
    private string m_Message;
    private string m_Title;
    private MessageBridge _messageBridge;
    private float m_fLag;
    // Use this for initialization
    void Start()
    {
        StopAllCoroutines();

        //上からかぶされないようにロックをかける
        //ロック解除のタイミングはMonoBehaviourSingletonのDestoroy
        SceneSystem.Instance.RequestLock = true;
        // Each lobby object is destroyed only if Find located it by name.
        var tempLobbyRoom = GameObject.Find("LobbyRoom(Clone)");
        if (tempLobbyRoom != null)
        {
            GameObject.Destroy(tempLobbyRoom);
        }
        var tempLobbyObject = GameObject.Find("LobbyTestObject");
        if (tempLobbyObject != null)
        {
            GameObject.Destroy(tempLobbyObject);
        }

        // The IsInstance check keeps Start from touching SoundManager when no instance exists.
        if (SoundManager.IsInstance)
        {
            SoundManager.Instance.stopBgmBattle();
            SoundManager.Instance.stopBgmSequence();
            SoundManager.Instance.stopBgmTitle();
            SoundManager.Instance.stopBgmResult();
        }

        // Read once here, so callers must set these fields before requesting ErrorWindow, as
        // seqLogin and seqLoadSequenceData do.
        m_Message = SystemSetting.Instance.strErrorMessage;
        m_Title = SystemSetting.Instance.strErrorTitle;
        //Title画面は動画なのでload中に戻ってくるようにLogoからスタート
        m_strSeqName = "Logo";


        if (SystemSetting.Instance.bYesNoWindow == false)
        {
            _messageBridge = MessageBridge.Instantiate(MessageBridge.eMsgType.kTypeOk);
            _messageBridge.setOkButton(BtnOk);

        }
        else
        {
            _messageBridge = MessageBridge.Instantiate(MessageBridge.eMsgType.kTypeYesNo);
            _messageBridge.setYesButton(BtnYes);
            _messageBridge.setNoButton(BtnNo);
        }

        _messageBridge.setTitle(m_Title);
        _messageBridge.setMessage(m_Message);
        m_fLag = 0f;

    }


    void OnDestroy()
    {
        // Releases the lock if this scene ends without a button press.
        SceneSystem.Instance.RequestLock = false;

    }

    public void BtnOk()
    {

        // Released before the scene request below; Start set the lock to keep other requests from
        // replacing this dialog.
        SceneSystem.Instance.RequestLock = false;

        ResourceManager.Instance.ResourceLoadGameData.Unload();
        ResourceManager.Instance.ResourceLoadSequenceData.Unload();
        SoundManager.Instance.createDecide();
        SceneSystem.Instance.requestNextScene("Logo", false);

    }

    public void BtnNo()
    {
        SceneSystem.Instance.RequestLock = false;

        // Cleared so the next error shows an OK dialog unless its caller sets the flag again.
        SystemSetting.Instance.bYesNoWindow = false;
        SoundManager.Instance.createDecide();
        SceneSystem.Instance.requestNextScene("Title", false);
    }

    public void BtnYes()
    {
        SceneSystem.Instance.RequestLock = false;


        SystemSetting.Instance.bYesNoWindow = false;
        ResourceManager.Instance.ResourceLoadGameData.Unload();
        ResourceManager.Instance.ResourceLoadSequenceData.Unload();
        SoundManager.Instance.createDecide();
        // Yes unloads the same data as OK but goes to ClearCache instead of Logo.
        SceneSystem.Instance.requestNextScene("ClearCache", false);
    }
    // Update is called once per frame
    void Update()
    {


    }
}
