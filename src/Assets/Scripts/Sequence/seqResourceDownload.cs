/*
 * Shows resource download progress from ResourceManager each frame. Once loading has finished, it
 * requests the LoadSequenceData scene a single time. A first-time player must press Next first;
 * anyone else moves on as soon as loading ends. Debug builds also get an on-screen text readout.
 */
using UnityEngine;

public class seqResourceDownload : cSequence {

    private DownloadBridge _downloadBridge;

    /// <summary>
    /// _next records a press of Next. _nexted makes sure the scene request is sent only once,
    /// because Update keeps running after it.
    /// </summary>
    private bool _next;
    private bool _nexted;

    public seqResourceDownload()
	{
	}

	void Start () {
		m_strSeqName = "ResourceDownload";

        _downloadBridge = DownloadBridge.Instantiate();

        _downloadBridge.SetBtnNext(Next);
	}

	public void Next() {
        _next = true;
        SingletonMonoBehaviour<SoundManager>.Instance.createDecide();
    }

    void Update () {
        _downloadBridge.SetProgress(SingletonMonoBehaviour<ResourceManager>.Instance.DownloadProcess);

        if (SingletonMonoBehaviour<ResourceManager>.Instance.LoadFinish)
        {
            _downloadBridge.Finish();
            _downloadBridge.SetProgress(100);

            if (_next || SaveDataSystem.isFirstPlay() == false)
            {
                if (!_nexted)
                {
                    // Outside debug builds, or when bBackToGame is set, the INIT resource state is
                    // used. Otherwise the DEBUG state is set before loading the same scene.
                    if (!cDefine.Debug ||
                        SingletonMonoBehaviour<SystemSetting>.Instance.bBackToGame)
                    {
                        SingletonMonoBehaviour<ResourceManager>.Instance.ResourceState = ResourceManager.eResourceState.kSTATE_INIT;
                        SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("LoadSequenceData");
                    }
                    else
                    {
                        SingletonMonoBehaviour<ResourceManager>.Instance.ResourceState = ResourceManager.eResourceState.kSTATE_DEBUG;
                        SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("LoadSequenceData");
                    }

                    _nexted = true;
                }
            }
        }
    }


    public void OnGUI()
    {
        base.OnGUI();

        if (cDefine.Debug)
        {
            GUILayout.BeginArea(new Rect(10F, 100F, 200F, 200F));

            if (!SingletonMonoBehaviour<ResourceManager>.Instance.LoadFinish)
            {
                GUILayout.Label("Now Downloading..." + SingletonMonoBehaviour<ResourceManager>.Instance.DownloadProcess + "%");
            }
            else
            {
                GUILayout.Label("Load Finish! Touch me");
            }
            GUILayout.EndArea();
        }
    }
}
