/*
 * Plays the phase-change cut. Start pauses the game server, sets the global m_PhaseCut flag and
 * hides the phase timer. Update then waits 1.5 s in kSTATE_OUT, reloads the phases of the local
 * player and of every enemy girl for which isMine is true, and plays the phase change view. When
 * that view ends, endPhaseChange switches to kSTATE_IN, which after 0.8 s reaches kSTATE_TERMINATE
 * and destroys this object. OnDestroy then lifts the pause, clears the flag and shows the timer
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
//フェイズ変更の時の模様替えとかです。
public class PhaseCutObject : MonoBehaviour {
    public enum eResource
    {
        kRES_2,
        kRES_3,
        kRES_SPEED,
    };

    private bool m_bEnd;
    private float m_fLag;

    private float m_fDurTime;

    private eResource m_eResource;

    public eResource Resource
    {
        get { return this.m_eResource; }
        set { this.m_eResource = value; }
    }

    public enum eState
    {
        kSTATE_IN,
        kSTATE_CHANGE,
        kSTATE_OUT,
        kSTATE_TERMINATE,
    };

    /// <summary>
    /// Starts in kSTATE_OUT, which Start sets again, so the first frames count toward the 1.5 s
    /// wait.
    /// </summary>
    private eState m_eState = eState.kSTATE_OUT;
    private float m_fStateTime = 0f;

    //	親オブジェクトのアニメーターを所得
    private Animator getAnimator(){
        // The Animator is read from the first child, so this object needs at least one child
        // carrying one.
        return this.transform.GetChild(0).gameObject.GetComponent<Animator>();
    }

    /// <summary>
    /// Sets only the animator's Out flag and m_bEnd. It does not change m_eState, so the timed
    /// states continue as before.
    /// </summary>
    public void setEnd()
    {
        this.getAnimator().SetBool("Out", true);
        this.m_bEnd = true;
    }

	void OnDestroy () {
        // Runs however the object is destroyed, so the pause, the m_PhaseCut flag and the hidden
        // timer are always undone together.
        SingletonMonoBehaviour<GlobalSpace>.Instance.m_PhaseCut = false;
        SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setPhaseTimeActive(true);
		SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().pause(false);
	}
	
	
	void Start () {
		GameObject phaseChangeBridge = SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().PhaseChangeViewBridge.gameObject;
		phaseChangeBridge.SetActive(false);
		// Removed with RemoveAllListeners in endPhaseChange, which also clears any other listeners
		// on OnPlayEnd.
		SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().PhaseChangeViewBridge.OnPlayEnd.AddListener(this.endPhaseChange);

        SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setPhaseTimeActive(false);
        SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setDetailActive(false);
        SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setFadeIn(false);
        this.m_eState = eState.kSTATE_OUT;

        SingletonMonoBehaviour<SoundManager>.Instance.createPhaseInOut();

		// While m_PhaseCut is true, DeckSystem's Update skips its reload steps and keeps the stack
		// detail closed, until OnDestroy clears the flag.
		SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().pause(true);
		SingletonMonoBehaviour<GlobalSpace>.Instance.m_PhaseCut = true;

        
    }

	void Update () {
        switch (this.m_eState)
        {
            // No timer runs in this state; it waits for endPhaseChange, which the phase change
            // view calls when it finishes playing.
            case eState.kSTATE_CHANGE:
                break;

            case eState.kSTATE_OUT:
                this.m_fStateTime += Time.deltaTime;
                if (this.m_fStateTime > 1.5f)
                {
                    this.m_eState = eState.kSTATE_CHANGE;

                    this.m_fStateTime = 0f;

                    // Only enemy girls for which isMine returns true get their phase reloaded
                    // here.
                    SingletonMonoBehaviour<GlobalSpace>.Instance.m_GameEngine.reloadPhase(SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex());
                    //	ここに敵もフェイズ移動
                    for (int i = 0; i < SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count; i++)
                    {
                        if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[i].isMine())
                        {
                            SingletonMonoBehaviour<GlobalSpace>.Instance.m_GameEngine.reloadPhase(SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[i].getPlayerIndex());
                        }
                    }

                    //	フェイズ演出の背景設定
                    SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setPhase(SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().getPhase());
					// Plays the change from the previous phase number to the current one; for
					// example, when getPhase returns 3, it plays from 2 to 3.
					SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().PhaseChangeViewBridge.Play(SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().getPhase() -1 ,SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().getPhase());
                }
                break;

            case eState.kSTATE_IN:
                this.m_fStateTime += Time.deltaTime;
                // Gives the fade-in 0.8 s before the object moves to kSTATE_TERMINATE.
                if (this.m_fStateTime > 0.8f)
                {
                    this.m_eState = eState.kSTATE_TERMINATE;
                    this.m_fStateTime = 0f;
                }
                break;

            case eState.kSTATE_TERMINATE:
                // Destruction completes at the end of the frame, and OnDestroy then restores the
                // paused state.
                GameObject.Destroy(this.gameObject);
                break;
        }
    }

	void endPhaseChange(){
		
		SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().PhaseChangeViewBridge.OnPlayEnd.RemoveAllListeners();
		GameObject phaseChangeBridge = SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().PhaseChangeViewBridge.gameObject;
		phaseChangeBridge.SetActive(false);
		
        //	ここからが始まりだ。
        this.m_eState = eState.kSTATE_IN;
        this.m_fStateTime = 0f;


        SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setFadeIn(true);
        SingletonMonoBehaviour<SoundManager>.Instance.createPhaseInOut();
	}



    
}
