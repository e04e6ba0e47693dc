/*
 * Base class for the tintable particle effects: it holds the three colour channels, a helper that
 * sets a system's start colour, and the chant sound handle. Subclasses override setLayer and
 * initialize, and the sound started by playSound is stopped when the object is destroyed.
 */
using UnityEngine;

public class EffectParticleBridge : MonoBehaviour
{

    SoundSE _se;

    [Range(0f, 1f)] public float Color_Red = 1f;
    [Range(0f, 1f)] public float Color_Green = 1f;
    [Range(0f, 1f)] public float Color_Blue = 1f;

    /// <summary>
    /// With init false, only the start colour changes, which affects newly emitted particles. With
    /// init true, it also enables emission and restarts the system by toggling its object.
    /// </summary>
    protected void setStartColor(ParticleSystem particle, Color c, bool init = false)
    {
        var main = particle.main;
        main.startColor = c;
        if (init)
        {
            var emission = particle.emission;
            emission.enabled = true;
            main.playOnAwake = true;
            particle.gameObject.SetActive(false);
            particle.gameObject.SetActive(true);
        }
    }

    public virtual void setLayer(int layer)
    {
    }


    public virtual void initialize()
    {
    }

    public void playSound(bool action)
    {
        if (action)
        {
            _se = SingletonMonoBehaviour<SoundManager>.Instance.createActionChant();
        }
        else
        {
            _se = SingletonMonoBehaviour<SoundManager>.Instance.createPassivChant();
        }
    }


    void OnDestroy()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.stopAudio(_se);
    }


}
