/*
 * Fades in, then waits for a mouse-button release or for more than 0.8 seconds after the fade-in
 * ends, fades out, and loads Login once. _isFadeIn serves as the "fade finished" flag for both
 * fades, and m_bTouch tells which fade it refers to.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FennefenChallenge2019.Systems;
public class seqLogo : cSequence
{
    private FadeSystem _Fade;
    private bool _isFadeIn;

    //ロゴのときには Touchで
    private bool m_bInput;
    private bool m_bTouch;
    private float _timeNext;
    private bool _nexted;

    // Use this for initialization
    void Start()
    {
        m_strSeqName = "Logo";
        _Fade = FadeSystem.Instantiate();
        _Fade.FadeIn(1.1f, () =>
        {
            _isFadeIn = true;
        }
        );
        m_bInput = false;
        m_bTouch = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // A release during the fade-in is remembered and starts the fade-out as soon as the
            // fade-in ends.
            m_bInput = true;
        }

        if(_isFadeIn)
        {
            if (!m_bTouch)
            {
                // Counts only after the fade-in has finished, so the 0.8 seconds never overlap the
                // 1.1-second fade-in.
                _timeNext += Time.deltaTime;
                if (m_bInput || _timeNext > 0.8f)
                {
                    _isFadeIn = false;
                    _Fade.FadeOut(1.0f, () =>
                    {
                        _isFadeIn = true;
                    });
                    m_bTouch = true;
                }
            }
            else
            {
                if (!_nexted)
                {
                    // _nexted makes sure the scene load is requested only once, not on every frame
                    // before the switch.
                    SceneManager.LoadScene("Login");
                }
                _nexted = true;

            }
        }
    }
}
