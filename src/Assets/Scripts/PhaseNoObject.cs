/*
 * Fades a phase-number image out over about one second. It destroys its parent object once the
 * current state on the first animator layer has played to its end.
 */
using UnityEngine;
using UnityEngine.UI;
public class PhaseNoObject : MonoBehaviour {

    float m_fAlpha = 1.0f;

    public Animator getAnimator()
    {
        return GetComponent<Animator>();
    }

    public void setSprite(Sprite s)
    {
        GetComponent<Image>().sprite = s;
    }

    public void setColor(Color c)
    {
        // Brightens the colour: each channel becomes (c + 0.2) * 1.25, so 0.4 becomes 0.75. Alpha
        // is then forced to 1.
        float add = 0.2f;
        c.r += add;
        c.g += add;
        c.b += add;

        float mul = 1.25f;
        c.r *= mul;
        c.g *= mul;
        c.b *= mul;

        c.a = 1.0f;

        GetComponent<Image>().color = c;
    }

	void Start () {
	
	}
	

	void Update () {
        // Alpha drops by deltaTime each frame and is clamped at 0, overriding the alpha of 1 that
        // setColor set.
        this.m_fAlpha -= Time.deltaTime;
        if (this.m_fAlpha <= 0)
        {
            this.m_fAlpha = 0;
        }

        Color c = GetComponent<Image>().color;
        c.a = this.m_fAlpha;
        GetComponent<Image>().color = c;

        if (this.getAnimator().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            GameObject.Destroy(this.gameObject.transform.parent.gameObject);
        }
	}
}
