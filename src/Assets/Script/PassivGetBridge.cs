/*
 * Plays the passive-acquired effect once and removes itself when it is over. Start tints the root
 * object's own ParticleSystem with the colour fields and restarts the seven child systems. Update
 * then checks each child every frame and destroys the object on the first frame where none of them
 * is alive. setLayer moves the seven children but not the root.
 */
using UnityEngine;

//パッシブ取得時のエフェクト演出。
public class PassivGetBridge : MonoBehaviour
{
    [SerializeField] private ParticleSystem _ShockWave;
    [SerializeField] private ParticleSystem _LightParticle;
    [SerializeField] private ParticleSystem _RainbowRing;
    [SerializeField] private ParticleSystem _ShockwaveRainbow;
    [SerializeField] private ParticleSystem _SquareParticleBox;
    [SerializeField] private ParticleSystem _SquareParticleRadialVec;
    [SerializeField] private ParticleSystem _Ring;

    [Range(0f, 1f)] public float Color_Red = 1f;
    [Range(0f, 1f)] public float Color_Green = 1f;
    [Range(0f, 1f)] public float Color_Blue = 1f;

    public static PassivGetBridge Instantiate()
    {
        var prefab = Resources.Load<GameObject>("Prefab/EffectPassivGet");
        var obj = Object.Instantiate(prefab);
        return obj.GetComponent<PassivGetBridge>();
    }

    /// <summary>
    /// Enabling playOnAwake and toggling the object off and on restarts the system from the
    /// beginning.
    /// </summary>
    void StartParticle(ParticleSystem particle)
    {
        var main = particle.main;
        main.playOnAwake = true;
        particle.gameObject.SetActive(false);
        particle.gameObject.SetActive(true);
    }


    public void setLayer(int layer)
    {
        _ShockWave.gameObject.layer = layer;
        _LightParticle.gameObject.layer = layer;
        _RainbowRing.gameObject.layer = layer;
        _ShockwaveRainbow.gameObject.layer = layer;
        _SquareParticleBox.gameObject.layer = layer;
        _SquareParticleRadialVec.gameObject.layer = layer;
        _Ring.gameObject.layer = layer;
    }



    // Use this for initialization
    void Start()
    {
        // This requires a ParticleSystem on the same object as this component; the seven child
        // systems keep their own start colours.
        var ps = GetComponent<ParticleSystem>();
        var main = ps.main;
        main.startColor = new Color()
        {
            r = Color_Red,
            g = Color_Green,
            b = Color_Blue,
            a = 1f
        };

        StartParticle(_ShockWave);
        StartParticle(_LightParticle);
        StartParticle(_RainbowRing);
        StartParticle(_ShockwaveRainbow);
        StartParticle(_SquareParticleBox);
        StartParticle(_SquareParticleRadialVec);
        StartParticle(_Ring);
    }

    // Update is called once per frame
    void Update()
    {
        // Any child that is still alive defers destruction to a later frame; IsAlive stays true
        // while a system emits or still has particles.
        if (_ShockWave.IsAlive()) return;
        if (_LightParticle.IsAlive()) return;
        if (_RainbowRing.IsAlive()) return;
        if (_ShockwaveRainbow.IsAlive()) return;
        if (_SquareParticleBox.IsAlive()) return;
        if (_SquareParticleRadialVec.IsAlive()) return;
        if (_Ring.IsAlive()) return;
        Destroy(gameObject);
    }


}
