/*
 * Plays the status-boost effect with five particle systems tinted by Color_Red/Green/Blue.
 * initialize sets each system's colour and then toggles the whole root object so all of them
 * restart together. Update reapplies the current colour every frame without restarting, so
 * changing the channels recolours new particles while the effect runs.
 */
using UnityEngine;

//ステータス強化 エフェクトクラス
public class EffectStatusChangeBridge : EffectParticleBridge
{
    [SerializeField] private ParticleSystem _Loop;
    [SerializeField] private ParticleSystem _LineEffect;
    [SerializeField] private ParticleSystem _DustParticle;
    [SerializeField] private ParticleSystem _ZeroOneParticle;
    [SerializeField] private ParticleSystem _SquareParticle;

    public static EffectStatusChangeBridge Instantiate()
    {
        var prefab = Resources.Load<GameObject>("Prefab/EffectStatusChange2");
        var obj = Object.Instantiate(prefab);
        return obj.GetComponent<EffectStatusChangeBridge>();
    }

    public override void setLayer(int layer)
    {
        _Loop.gameObject.layer = layer;
        _LineEffect.gameObject.layer = layer;
        _DustParticle.gameObject.layer = layer;
        _ZeroOneParticle.gameObject.layer = layer;
        _SquareParticle.gameObject.layer = layer;
    }

    override public void initialize()
    {
        Color c = new Color();
        c.r = Color_Red;
        c.g = Color_Green;
        c.b = Color_Blue;
        c.a = 1f;
        setStartColor(_Loop, c, true);
        setStartColor(_LineEffect, c, true);
        setStartColor(_DustParticle, c, true);
        setStartColor(_ZeroOneParticle, c, true);
        setStartColor(_SquareParticle, c, true);

        // Toggling the root reactivates every child, and together with the playOnAwake set above,
        // this replays the systems.
        gameObject.SetActive(false);
        gameObject.SetActive(true);

    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha is fixed at 1, so the channels only set the hue.
        Color c = new Color();
        c.r = Color_Red;
        c.g = Color_Green;
        c.b = Color_Blue;
        c.a = 1f;
        setStartColor(_Loop, c, false);
        setStartColor(_LineEffect, c, false);
        setStartColor(_DustParticle, c, false);
        setStartColor(_ZeroOneParticle, c, false);
        setStartColor(_SquareParticle, c, false);
    }

}
