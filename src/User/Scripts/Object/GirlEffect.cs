/*
 * Timed effect built from a card parameter. Cancel-type cards get an effect name chosen from their
 * cancel color. Update counts a 20-second life down, scaled by the global time speed, until isDead
 * turns true.
 */
using UnityEngine;

public class GirlEffect 
{

    CardParam m_CardParam;
    float m_fEffectTime;
    bool m_bDead;
    string m_strEffectName;

    public void initialize(CardParam param)
    {
        m_CardParam = param;

        // Other act types leave the effect name unset, so it stays null.
        if (param.getActType() == CardParam.eActType.kACT_CANCEL)
        {
            //色で見た目が変わるためDBの詳しい設計前にこちらで名称決め打ち

            string color = "白";

            // A channel must exceed both others to choose its name, so ties such as R equal to G
            // keep the default; (0.8, 0.2, 0.3) picks the red name.
            if (param.getCancelColor().getR() > param.getCancelColor().getG() && param.getCancelColor().getR() > param.getCancelColor().getB())
            {
                color = "赤";
            }
            if (param.getCancelColor().getG() > param.getCancelColor().getR() && param.getCancelColor().getG() > param.getCancelColor().getB())
            {
                color = "緑";
            }
            if (param.getCancelColor().getB() > param.getCancelColor().getR() && param.getCancelColor().getB() > param.getCancelColor().getG())
            {
                color = "青";
            }

            m_strEffectName = "プロテクト" + color;
        }

        m_fEffectTime = 20.0f;
    }

    public ColorRGB getCancelColor()
    {
        return m_CardParam.getCancelColor();
    }

    public string getEffectName()
    {
        return m_strEffectName;
    }

    public bool isDead()
    {
        return m_bDead;
    }


	void Awake () {

        m_bDead = false;

	}

	void Start () {
	
	}

	public void Update () {
	
        m_fEffectTime -= Time.deltaTime * GlobalSpace.TimeSpeedRate;

        if (m_fEffectTime < 0.0f)
        {
            m_bDead = true;
        }

    }
}
