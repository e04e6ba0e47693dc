/*
 * Turns an animation pattern request into Animator parameter changes and GirlModel calls for one
 * girl. It also holds a set of curves and a list of stack entries that describe queued animations.
 * requestAnimation is static and works only through the girl object passed in, so it touches none
 * of the controller's own fields. StackCurveData groups one animation's one-shot and loop curves,
 * pattern, play mode, priority and phase.
 */
using UnityEngine;
using System.Collections.Generic;


public class GirlCurvController
{
    /// <summary>
    /// Phases of a stack entry; Reset puts an entry back at kSTATE_UP.
    /// </summary>
    public enum eAnimState
    {
        kSTATE_UP,
        kSTATE_LOOP,
        kSTATE_DOWN,
        kSTATE_FINISH
    }



    //メンバ
    GirlCurve m_pWait;
    GirlCurve m_pAttack;
    GirlCurve m_pDamage;
    GirlCurve m_pProtect;
    GirlCurve m_pChant;
    GirlCurve m_pChantLoop;
    GirlCurve m_pGetPassiv;
    GirlCurve m_pDeath;
    GirlCurve m_pDeathLoop;

    /// <summary>
    /// One animation entry; either curve reference may be null, and Reset allows for that.
    /// </summary>
    public class StackCurveData
    {
        public GirlCurve m_CurveOne;
        public GirlCurve m_CurveLoop;

        public GirlAnimation.eAnimPtn m_AnimPtn;
        public GirlAnimation.ePlayMode m_PlayMode;

        public int m_Priority;

        public GirlCurve m_CurrentCurve;

        public eAnimState m_AnimState;

        public bool m_LoopQuit;

        public StackCurveData()
        {

        }

        /// <summary>
        /// Resets whichever curves are present and restores the wait pattern, one-shot mode,
        /// priority 0 and the up state; m_CurrentCurve and m_LoopQuit keep their values.
        /// </summary>
        public void Reset()
        {
            if (m_CurveOne != null)
            {
                m_CurveOne.Reset();
            }
            if (m_CurveLoop != null)
            {
                m_CurveLoop.Reset();
            }
            m_AnimPtn = GirlAnimation.eAnimPtn.kANIM_WAIT;
            m_PlayMode = GirlAnimation.ePlayMode.kPLAY_ONE_SHOT;
            m_Priority = 0;
            m_AnimState = eAnimState.kSTATE_UP;
        }
    };

    List<StackCurveData> m_stackExecCurv;

    public GirlCurvController()
    {

        //全部初期化
        m_pWait = new GirlCurve();
        m_pAttack = new GirlCurve();
        m_pDamage = new GirlCurve();
        m_pProtect = new GirlCurve();
        m_pChant = new GirlCurve();
        m_pChantLoop = new GirlCurve();
        m_pGetPassiv = new GirlCurve();
        m_pDeath = new GirlCurve();
        m_pDeathLoop = new GirlCurve();

        m_stackExecCurv = new List<StackCurveData>();

        m_stackExecCurv.Clear();
    }

    //===========================================================
    //  更新
    //===========================================================
    public void Update(GirlObject girlObject)
    {

    }


    //===========================================================
    //  リクエスト
    //===========================================================
    public static GirlCurvController.StackCurveData requestAnimation(GirlAnimation.eAnimPtn ptn, GirlObject girlObject)
    {
        // Taken from the girl's own game object; every case that sets a parameter needs an
        // Animator attached there.
        Animator anim = girlObject.gameObject.GetComponent<Animator>();

        GirlModel mod = girlObject.GirlModel;
        // Without a model nothing happens at all, and that includes the Animator parameters.
        if (mod != null)
        {
            // Patterns with no case here, such as kANIM_PROTECT_END or kANIM_DEATH_LOOP, change
            // nothing.
            switch (ptn)
            {
                case GirlAnimation.eAnimPtn.kANIM_WAIT:
                    mod.SetWaitLoop();
                    break;
                case GirlAnimation.eAnimPtn.kANIM_ATTACK:
                    // Chant is set false together with the Attack trigger, as in the cancel and
                    // passive cases, so the bool set by kANIM_CHANT does not stay true.
                    anim.SetTrigger("Attack");
                    anim.SetBool("Chant", false);
                    mod.SetAttack();
                    break;
                case GirlAnimation.eAnimPtn.kANIM_DAMAGE:
                    // DamageEntry fires before the specific trigger; protect and death use the
                    // same two-trigger pattern.
                    anim.SetTrigger("DamageEntry");
                    anim.SetTrigger("Damage");
                    mod.SetDamage00();
                    break;
                case GirlAnimation.eAnimPtn.kANIM_DAMAGE01:
                    mod.SetDamage01();
                    break;
                case GirlAnimation.eAnimPtn.kANIM_PROTECT:
                    anim.SetTrigger("DamageEntry");
                    anim.SetTrigger("Protect");
                    mod.SetProtect();
                    break;
                case GirlAnimation.eAnimPtn.kANIM_CHANT:
                    anim.SetBool("Chant", true);
                    mod.SetSpell();
                    break;
                case GirlAnimation.eAnimPtn.kANIM_CHANT_CANCEL:
                    anim.SetBool("Chant", false);
                    anim.SetTrigger("ChantCancel");
                    mod.SetWaitLoop();
                    break;
                case GirlAnimation.eAnimPtn.kANIM_GET_PASSIV:
                    anim.SetBool("Chant", false);
                    anim.SetTrigger("GetPassiv");
                    mod.SetGetPassive();
                    break;
                case GirlAnimation.eAnimPtn.kANIM_DEATH:
                    anim.SetTrigger("DamageEntry");
                    anim.SetTrigger("Death");
                    mod.SetDeath();
                    break;
                case GirlAnimation.eAnimPtn.kANIM_DRESS_UP:
                    mod.SetDressUp();
                    break;
                case GirlAnimation.eAnimPtn.kANIM_ONE_POINT:
                    mod.SetOnePoint();
                    break;

            }

        }

        // Every path returns null, so callers never get a StackCurveData from this method.
        return null;
    }

};
