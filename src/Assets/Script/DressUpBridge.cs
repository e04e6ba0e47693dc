/*
 * Spawns a dress-up particle effect from a Resources prefab, restarts its particle systems as soon
 * as the object wakes, and reports a form-change moment back to the caller. The caller gets the
 * component from Instantiate and may move all particles to one layer with SetLayer. It must
 * register a callback with SetCallback before OnChangeForm fires, and OnEnd destroys the whole
 * object. The stored flag is passed back unchanged to the callback.
 */
using UnityEngine;

public class DressUpBridge : MonoBehaviour
{
    public delegate void Callback(bool local);

    [SerializeField] private ParticleSystem _1stSphere;
    [SerializeField] private ParticleSystem _1stZeroOne;
    [SerializeField] private ParticleSystem _1stLensBubble;
    [SerializeField] private ParticleSystem _RainbowRing;
    [SerializeField] private ParticleSystem _ShockWave;
    [SerializeField] private ParticleSystem _ShockWaveShort;
    [SerializeField] private ParticleSystem _Flash;
    [SerializeField] private ParticleSystem _ZeroOneParticle;
    [SerializeField] private ParticleSystem _Square;
    [SerializeField] private ParticleSystem _SmallSphere;
    [SerializeField] private ParticleSystem _LineParticle;

    private Callback _callback;
    private bool _local;

    public static DressUpBridge Instantiate()
    {
        var prefab = Resources.Load<GameObject>("Prefab/EffectDressUp");
        var obj = Object.Instantiate(prefab);
        return obj.GetComponent<DressUpBridge>();
    }

    /// <summary>
    /// Setting playOnAwake and then toggling the object off and on makes the system play again from
    /// the start, because reactivation counts as a fresh awake.
    /// </summary>
    void StartParticle(ParticleSystem particle)
    {
        var main = particle.main;
        main.playOnAwake = true;
        particle.gameObject.SetActive(false);
        particle.gameObject.SetActive(true);
    }

    private void Awake()
    {
        StartParticle(_1stSphere);
        StartParticle(_1stZeroOne);
        StartParticle(_1stLensBubble);
        StartParticle(_RainbowRing);
        StartParticle(_ShockWave);
        StartParticle(_ShockWaveShort);
        StartParticle(_Flash);
        StartParticle(_ZeroOneParticle);
        StartParticle(_Square);
        StartParticle(_SmallSphere);
        StartParticle(_LineParticle);
    }
    
    public void SetLayer(int layer)
    {
        _1stSphere.gameObject.layer = layer;
        _1stZeroOne.gameObject.layer = layer;
        _1stLensBubble.gameObject.layer = layer;
        _RainbowRing.gameObject.layer = layer;
        _ShockWave.gameObject.layer = layer;
        _ShockWaveShort.gameObject.layer = layer;
        _Flash.gameObject.layer = layer;
        _ZeroOneParticle.gameObject.layer = layer;
        _Square.gameObject.layer = layer;
        _SmallSphere.gameObject.layer = layer;
        _LineParticle.gameObject.layer = layer;
    }

    public void SetCallback(Callback call, bool local)
    {
        _callback = call;
        _local = local;
    }
 
    public void OnEnd()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// SetCallback must have been called before this runs, because nothing else assigns _callback.
    /// </summary>
    public void OnChangeForm()
    {
        _callback(_local);
    }

}
