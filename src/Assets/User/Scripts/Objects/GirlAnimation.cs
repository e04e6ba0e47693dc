/*
 * Wraps one GirlCurvController per girl and passes each Update call through to it along with the
 * girl object. It also keeps a chant stack slot that outside code can read and replace. The enums
 * name the priorities, animation patterns and play modes that the controller's stack entries use.
 */
using UnityEngine;




public class GirlAnimation 
{


    //===========================================================
    //  public define
    //===========================================================
    public enum eAnimPriority
    {
        /// <summary>
        /// Members take the values 0 to 4 in declared order, so a later member compares higher once
        /// cast to int, the type StackCurveData uses for m_Priority.
        /// </summary>
        kPRI_NORMAL,
        kPRI_CHANT,
        kPRI_ACTION,
        kPRI_REACTION,
        kPRI_DEATH,
    }

    public enum eAnimPtn
    {
        kANIM_WAIT,
        kANIM_ATTACK,
        kANIM_DAMAGE,
        kANIM_DAMAGE01,
        kANIM_PROTECT,
        kANIM_PROTECT_END,
        kANIM_CHANT,
        kANIM_CHANT_CANCEL,
        kANIM_GET_PASSIV,
        kANIM_DEATH,
        kANIM_DEATH_LOOP,
        kANIM_DRESS_UP,
        kANIM_ONE_POINT
    }


    public enum ePlayMode
    {
        kPLAY_ONE_SHOT,
        kPLAY_ONE_LOOP, //終わったら、ルーブ
        kPLAY_LOOP      //ルーブ
    }


    //===========================================================
    //  メンバ
    //===========================================================
    GirlCurvController m_CurveController;

    GirlCurvController.StackCurveData m_ActiveStack;

    GirlCurvController.StackCurveData m_ChantStack;

    //===========================================================
    //  member function
    //===========================================================

    public GirlAnimation()
    {
        m_CurveController = new GirlCurvController();
    }

    public GirlCurvController.StackCurveData ChantStack
    {
        get { return m_ChantStack; }
        set { m_ChantStack = value; }
    }

    //===========================================================
    //  更新用
    //===========================================================
    public void Update(GirlObject girlObject)
    {
        // The girl object is passed on so the controller can reach that girl's components.
        m_CurveController.Update(girlObject);

        GirlModel mod = girlObject.gameObject.GetComponent<GirlModel>();

    }

};
