/*
 * Runs the match clock and pause bookkeeping that clients share over Photon. The owning client
 * starts the game with a fade and a start animation. While the game is ready and unpaused, the
 * owner advances through phases 1 to 3 and then a speed phase. Phase, phase time and start flags
 * reach other clients through OnPhotonSerializeView, and they use them to compute remaining time.
 * Per-player pause flags are set by RPCs, a local damage pause lifts once enough damage-effect
 * RPCs arrive, and a watchdog clears every pause that lasts too long without cutin requests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameServer : Utility.Behaviour
{

    private bool m_bStartGame;
    private float m_fCountDown;
    private bool m_bLocalReadyGame; //メッセージ流れ終わった
    private bool m_bReadyGame;      //ゲーム始まった

    private bool m_bGameEndTimeStop;

    private float m_fPauseTimeLimit;

    /// <summary>
    /// One player's flags; the player counts as paused if either flag is set.
    /// </summary>
    public class PauseState
    {
        public bool masterPause;
        public bool damagePause;

        public PauseState()
        {
        }
        public bool isPause()
        {
            return (masterPause || damagePause);
        }
    }

    /// <summary>
    /// Indexed by player index minus 1, so valid player indices are 1 to 4; Start creates the
    /// entries.
    /// </summary>
    PauseState[] _pauseState = new PauseState[4];

    public class DamagePauseState
    {
        public bool[] unPause = new bool[4];

        public DamagePauseState()
        {
        }

        public void reset()
        {
            for (int i=0; i<unPause.Length; ++i)
            {
                unPause[i] = false;
            }
        }
        /// <summary>
        /// Returns how many of the four slots are true, from 0 to 4.
        /// </summary>
        public int unPauseCount()
        {
            int count = 0;
            for (int i=0; i<unPause.Length; ++i)
            {
                if (unPause[i])
                {
                    count++;
                }
            }
            return count;
        }

    };

    /// <summary>
    /// Local damage pause, set by SetPauseDamageLocal and cleared in Update once _damagePauseCount
    /// reaches the player count.
    /// </summary>
    bool _damagePause;

    /// <summary>
    /// Goes up by one for each DestroyDamageEffect RPC this client receives.
    /// </summary>
    int _damagePauseCount;

    FadeSystem _fadeScript;

    GameStartBridge _GameStartBridge;

    PhaseChangeViewBridge _PhaseChangeViewBridge;

    //フェーズ遷移用
    float m_fPhaseTime;
    float m_fPhaseRemainRate;
    int m_nPhaseRemainTime;
    int m_nPhaseRemainTimeMax = 60;
    int m_nPhase;

    int m_nPrePhase;

    bool m_bSpeedPhase;
    bool m_bPreSpeedPhase;


    //リクエスト
    List<CutinRequest> _listCutinRequest = new List<CutinRequest>();

    float m_fTimeSpeedRate = 1.0f;

    //プロパティ
    public float TimeSpeedRate  { get { return m_fTimeSpeedRate; } }

    public bool SpeedPhase { get { return m_bSpeedPhase; } }



    private void Start()
    {
        m_bStartGame    = false;
        m_bLocalReadyGame = false;
        m_bReadyGame    = false;
        m_fCountDown    = 0.0f;
        //フェーズ遷移の初期化
        m_fPhaseTime = 0.0f;
        // Both values start equal, so Update shows no phase cutin on the first frame.
        m_nPrePhase = m_nPhase = 1;
        m_bPreSpeedPhase = m_bSpeedPhase = false;

        for (int i=0; i<_pauseState.Length; ++i)
        {
            _pauseState[i] = new PauseState();
            _pauseState[i].masterPause = false;
            _pauseState[i].damagePause = false;
        }

        m_fPauseTimeLimit = 0f;


        _PhaseChangeViewBridge = global::PhaseChangeViewBridge.Instantiate();
        _PhaseChangeViewBridge.Hidden();


        //現在鳴っているslsをstop
        SoundManager.Instance.stopBgmSequence();
    }


    private void Update()
    {
        if( m_bGameEndTimeStop ) {
            return;
        }

        if (PhotonNetwork.room != null)
        {
            int damagePauseCount = _damagePauseCount;
            int playerNum = PhotonNetwork.room.PlayerCount;
            // Against the computer one confirmation is enough; in a two-player room the damage
            // pause lifts after the second DestroyDamageEffect.
            if (GlobalSpace.Instance.m_GameEngine.IsComDrive())
            {
                playerNum = 1;
            }
            if (damagePauseCount >= playerNum)
            {
                _damagePauseCount = 0;
                _damagePause = false;
            }
        }
        else
        {
            // With no room the damage pause cannot last.
            _damagePauseCount = 0;
            _damagePause = false;
        }


        // Cards stay locked for as long as any pause is active.
        GlobalSpace.Instance.ForceCardLock = isPause();

        // The index moves on only when nothing was removed, because RemoveAt shifts the later
        // entries down.
        for (int i = 0; i < _listCutinRequest.Count;)
        {
            if (_listCutinRequest[i]==null)
            {
                _listCutinRequest.RemoveAt(i);

            }
            else
            {
                ++i;
            }
        }


        if (_listCutinRequest.Count == 0)
        {
            if (isPause())
            {
                // The watchdog counts only while paused with no cutin requests; any request, or
                // any unpaused frame, resets it to 0.
                m_fPauseTimeLimit += Time.deltaTime;
                if (m_fPauseTimeLimit > 50.0f)
                {
                    int masterIndex = 0;

                    bool flgMaster = false;
                    bool flgDamage = false;
                    // Reports the first slot with a flag, checking master before damage within
                    // each slot; with damage set in slot 0 and master in slot 1, it logs index 0
                    // with Damage true.
                    for (int i = 0; i < _pauseState.Length; ++i)
                    {
                        if (_pauseState[i].masterPause)
                        {
                            masterIndex = i;
                            flgMaster = true;
                            break;
                        }
                        if (_pauseState[i].damagePause)
                        {
                            masterIndex = i;
                            flgDamage = true;
                            break;
                        }
                    }

                    Debug.LogError(string.Format("aleart! Master Pause UnLock : Lock[{0}] Master[{1}] Damage[{2}] _damagePause[{3}] _damagePauseCount[{4}]", masterIndex, flgMaster, flgDamage, _damagePause, _damagePauseCount));

                    m_fPauseTimeLimit = 0f;
                    // pause(false) also broadcasts for the local player before every slot is
                    // cleared locally.
                    pause(false);
                    foreach (PauseState p in _pauseState)
                    {
                        p.masterPause = false;
                        p.damagePause = false;
                    }
                    _damagePauseCount = 0;
                    _damagePause = false;
                }
            }
            else
            {
                m_fPauseTimeLimit = 0;
            }
        }
        else
        {
            m_fPauseTimeLimit = 0;
        }



        // A cutin appears on the first frame after the phase or the speed flag changes, on the
        // owner and on remote clients alike, because both values are compared with last frame's.
        if (m_nPrePhase != m_nPhase || m_bPreSpeedPhase != m_bSpeedPhase)
        {
            //カットイン表示
            GameObject cutObj = GlobalSpace.Instance.getBackgroundObject().createPhaseCut();
            PhaseCutObject cutScript = cutObj.GetComponent<PhaseCutObject>();

            switch (m_nPhase)
            {
                case 2:
                    cutScript.Resource = PhaseCutObject.eResource.kRES_2;
                    break;
                case 3:
                    cutScript.Resource = PhaseCutObject.eResource.kRES_3;
                    break;
            }

            // The speed phase overrides the phase-specific resource; phase 1 keeps whatever
            // resource the cut object starts with.
            if (m_bSpeedPhase)
            {
                cutScript.Resource = PhaseCutObject.eResource.kRES_SPEED;
            }
        }
        m_nPrePhase = m_nPhase;
        m_bPreSpeedPhase = m_bSpeedPhase;

        // Order matters: 60 by default and 99 in debug, but 90 from phase 2 on, even in debug.
        float PhaseTime = 60.0f;
        if ( m_nPhase == 1 ) {
            PhaseTime = 60.0f;
        }
        if( SystemSetting.Instance.bDebug ) {
            PhaseTime = 99.0f;
        }
        if ( m_nPhase >= 2 ) {
            PhaseTime = 90.0f;
        }

        m_nPhaseRemainTimeMax = (int)PhaseTime;

        // Only the owner decrements the countdown and advances phases; other clients receive both
        // through serialization.
        if (IsMine)
        {
            //開始前カウントダウン
            m_fCountDown -= Time.deltaTime;



            // Phase time is scaled by m_fTimeSpeedRate and stays frozen while paused or before the
            // start animation ends.
            if (isReadyGame() && !isPause())
            {

                //フェーズ遷移チェック
                m_fPhaseTime += Time.deltaTime * m_fTimeSpeedRate;
                if (m_fPhaseTime > PhaseTime)
                {
                    m_fPhaseTime = 0.0f;
                    ++m_nPhase;
                    // When phase 3 runs out the phase stays at 3 and the speed flag turns on;
                    // later expiries only restart the 90-second timer.
                    if (m_nPhase > 3)
                    {
                        //スピードアップ
                        m_nPhase = 3;
                        m_bSpeedPhase = true;
                    }

                }

                //フェーズ経過率
                m_fPhaseRemainRate = m_fPhaseTime / PhaseTime;
                // 45 s into a 90 s phase gives a rate of 0.5 and 45 seconds remaining; 44.3 s
                // gives floor(45.7) = 45.
                m_nPhaseRemainTime = (int)Mathf.Floor(PhaseTime - m_fPhaseTime);

            }
        }
        else
        {
            if (isReadyGame())
            {
                // Remote clients compute the same values from the synced m_fPhaseTime.
                m_fPhaseRemainRate = m_fPhaseTime / PhaseTime;
                m_nPhaseRemainTime = (int)Mathf.Floor(PhaseTime - m_fPhaseTime);
            }
        }

    }

    void endFade()
    {
        GameObject.Destroy(_fadeScript.gameObject);

        _fadeScript = null;

    }
    /// <summary>
    /// Called by the start animation's OnPlayEnd listener that startGame adds; this is what makes
    /// isReadyGame true on the owner.
    /// </summary>
    void endGameStart()
    {
        m_bLocalReadyGame = true;
        m_bReadyGame = true;

        GameObject.Destroy(_GameStartBridge.gameObject);

        _GameStartBridge = null;
    }


    //操作者からの申請フラグ
    [PunRPC]
    public void pauseRequest(int playerIndex, bool pause)
    {
        if (!isValidPlayerIndex(playerIndex))
        {
            return;
        }
        // The RPC runs on every client, so each client holds the same flags.
        _pauseState[playerIndex - 1].masterPause = pause;
    }

    [PunRPC]
    public void pauseRequestSubCutin(int playerIndex, bool pause)
    {
        if (!isValidPlayerIndex(playerIndex))
        {
            return;
        }
        _pauseState[playerIndex - 1].damagePause = pause;
    }

    private bool isValidPlayerIndex(int playerIndex)
    {
        return playerIndex >= 1 && playerIndex <= _pauseState.Length;
    }


    //自分用ダメージカットイン申請
    public void pauseSubCutin(bool flg, int playerIndex)
    {
        Debug.Log("rpc pauseSubCutin:" + flg); CallRPC("pauseRequestSubCutin", PhotonTargets.All, playerIndex, flg);


    }

    //マスター申請
    public void pause(bool flg)
    {
        // Broadcasts for the local player's own index; pausing also drops any card being dragged.
        Debug.Log("rpc pause:" + flg); CallRPC("pauseRequest", PhotonTargets.All, GlobalSpace.Instance.m_PlayerGirl.getPlayerIndex() , flg);
        if (flg)
        {
            DragObject.dragFlg = false;
            DragObject.dragObject = null;
        }
    }

    public bool isDamagePause()
    {
        bool ret = false;
        for (int i = 0; i < _pauseState.Length; i++)
        {
            if (_pauseState[i].damagePause)
            {
                ret = true;
            }
        }
        return ret;
    }

    public void SetPauseDamageLocal()
    {
        _damagePause = true;
    }

    public bool IsPauseDamageLocal()
    {
        return _damagePause;
    }

    [PunRPC]
    public void DestroyDamageEffect(int playerIndex)
    {
        // The player index plays no part; each call adds one.
        _damagePauseCount++;
    }

    public void RequestDestroyDamageEffect(int playerIndex)
    {


        Debug.Log("rpc destroyDamageEffect:" + playerIndex); CallRPC("DestroyDamageEffect", PhotonTargets.All, playerIndex);


    }



    /// <summary>
    /// Clears only the local damage pause and its count; per-player flags set by RPC stay as they
    /// are.
    /// </summary>
    public void forceUnPauseAll()
    {
        _damagePause = false;
        _damagePauseCount = 0;
    }

    /// <summary>
    /// Clears the master flag through the RPC and the damage flag through pauseSubCutin for the
    /// given player.
    /// </summary>
    public void forceUnPause(int playerIndex)
    {
        
        //すべてのフラグを解除
        CallRPC("pauseRequest", PhotonTargets.All, playerIndex, false);
        pauseSubCutin(false,playerIndex);
    }

    //ポーズ中かどうか
    public bool isPause()
    {
        bool ret = false;

        for (int i = 0; i < _pauseState.Length; i++)
        {
            if (_pauseState[i].isPause())
            {
                ret = true;
            }
        }

        // Any player's master or damage flag, or the local damage pause, counts as paused.
        return (ret || IsPauseDamageLocal() );
    }
    
    public void startGame(bool debug)
    {
        // 8 seconds, or 1 in debug; only the owner counts it down.
        m_fCountDown = 8f;
        if ( debug ) {
            m_fCountDown = 1f;
        }
        m_bStartGame = true;

        _fadeScript = FadeSystem.Instantiate();
        _fadeScript.FadeIn( 1f, endFade );

        SoundManager.Instance.playBgmBattle();

        _GameStartBridge = GameStartBridge.Instantiate();
        // The ready flags are set when this start animation finishes, through endGameStart.
        _GameStartBridge.OnPlayEnd.AddListener( endGameStart );
        _GameStartBridge.Play();
		_PhaseChangeViewBridge.gameObject.SetActive(false);

        //流れるよチュートリアルスワイプ
        if (SystemSetting.Instance.GameMode == SystemSetting.eGameMode.kGAME_TUTORIAL)
        {
            StartCoroutine(CreateTutorialSwipe());
        }
    }

    
    IEnumerator CreateTutorialSwipe()
    {
        // Only in the tutorial: 20 seconds after the start, a swipe hint is spawned once.
        yield return new WaitForSeconds(20f);

        GameObject prefab = ResourceManager.Instance.ResourceLoadGameData.ResourceBattleUI.prefabTutorialSwipeEnemy;
        GameObject.Instantiate(prefab);
        yield break;
    }
    

    public void endGame()
    {
        // Stops all Update work, which freezes phase time and pause handling.
        m_bGameEndTimeStop = true;
    }

    public bool isEndGame()
    {
        return m_bGameEndTimeStop;
    }


    public PhaseChangeViewBridge PhaseChangeViewBridge
    {
        get
        {
            return _PhaseChangeViewBridge;
        }
    }

    //ゲームが始まっているか
    public bool isReadyGame()
    {
        return m_bReadyGame;
    }
    public int PhaseRemainTime
    {
        get 
        {
            return m_nPhaseRemainTime;
        }
    }

    public int PhaseRemainTimeMax
    {
        get {
            return m_nPhaseRemainTimeMax;
        }
    }

    public float PhaseRemainRate
    {
        get
        {
            return m_fPhaseRemainRate;
        }
    }

    public int getPhase()
    {
        return m_nPhase;
    }

    public bool isMine()
    {
        return IsMine;
    }

    /// <summary>
    /// While any request remains, the pause watchdog stays reset; Update drops null entries.
    /// </summary>
    public void addRequest( CutinRequest request )
    {
        _listCutinRequest.Add( request );
    }
    public void removeRequest( CutinRequest request )
    {
        _listCutinRequest.Remove( request );
    }
    public int countRequest()
    {
        return _listCutinRequest.Count;
    }

    void OnGUI()
    {
        if (cDefine.Debug)
        {
            if (SystemSetting.Instance.GameMode != SystemSetting.eGameMode.kGAME_TUTORIAL)
            {  
                if ( cDefine.DebugWord)
                {
                    // Debug panel, shown only with cDefine.Debug and DebugWord outside the
                    // tutorial.
                    GUILayout.BeginArea(new Rect(10, 200, 200, 200));
                    GUILayout.Label("listCutinRequest:" + _listCutinRequest.Count);
                    for (int i = 0; i < _pauseState.Length; i++)
                    {
                        GUILayout.Label("playerIndex:" + i + "  pause:" + _pauseState[i].masterPause + " damagePause:" + _pauseState[i].damagePause);
                    }
                    GUILayout.Label("damagePauseCount" + _damagePauseCount);
                    GUILayout.EndArea();
                }
            }

        }
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // Six values in a fixed order; the read branch must match that order and those types.
        if (stream.isWriting)
        {
            stream.SendNext(m_bStartGame);
            stream.SendNext(m_fCountDown);
            stream.SendNext(m_bReadyGame);
            stream.SendNext(m_fPhaseTime);
            stream.SendNext(m_nPhase);
            stream.SendNext(m_bSpeedPhase);
        }
        else
        {
            m_bStartGame = (bool)stream.ReceiveNext();
            m_fCountDown = (float)stream.ReceiveNext();
            m_bReadyGame = (bool)stream.ReceiveNext();
            m_fPhaseTime = (float)stream.ReceiveNext();
            m_nPhase     = (int)stream.ReceiveNext();
            m_bSpeedPhase = (bool)stream.ReceiveNext();
        }
    }
}
