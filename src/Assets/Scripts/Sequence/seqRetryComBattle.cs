/*
 * Prepares a retry against the computer. In Start it resets the battle settings, forces the
 * release, non-debug and security flags, sets bForceComMatch and requests the devTestGame scene.
 */
using UnityEngine;

public class seqRetryComBattle : cSequence
{
    public seqRetryComBattle()
    {
    }

    private void Start()
    {
        m_strSeqName = "RetryComBattle";

        //対戦システムの初期化
        SingletonMonoBehaviour<SystemSetting>.Instance.reset();

        SingletonMonoBehaviour<SystemSetting>.Instance.bDebug = false;
        SingletonMonoBehaviour<SystemSetting>.Instance.bRelease = true;
        SingletonMonoBehaviour<SystemSetting>.Instance.bSecurity = true;

        SingletonMonoBehaviour<SystemSetting>.Instance.bForceComMatch = true;

        SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("devTestGame");
    }

    private void Update()
    {
    }
} // end of seqRetryComBattle
