/*
 * Drives a three-stage chant particle effect whose later stages unlock as a colour channel value
 * grows. initialize tints every system with the base Color_Red/Green/Blue and restarts them, then
 * hides the stage 2 and stage 3 systems so only stage 1 shows. Each frame, Update asks SetAlpha
 * for a colour and applies it to all nine systems without restarting them. As a side effect,
 * SetAlpha switches on the stage 2 objects once the chosen score passes one third, and the stage 3
 * objects once it passes two thirds. Nothing in this class hides a stage again after it has been
 * activated.
 */
using UnityEngine;

public class EffectActionChantBridge : EffectParticleBridge
{
    [SerializeField] private ParticleSystem _step1PowerWave;
    [SerializeField] private ParticleSystem _step1Dust;
    [SerializeField] private ParticleSystem _step2Square;
    [SerializeField] private ParticleSystem _step2Flash;

    [SerializeField] private ParticleSystem _step3Dust;
    [SerializeField] private ParticleSystem _step3PowerWave;
    [SerializeField] private ParticleSystem _step3Grow;
    [SerializeField] private ParticleSystem _step3Ring;
    [SerializeField] private ParticleSystem _step3ZeroOne;

    public static EffectActionChantBridge Instantiate()
    {
        var prefab = Resources.Load<GameObject>("Prefab/EffectActionChant");
        var obj = Object.Instantiate(prefab);
        return obj.GetComponent<EffectActionChantBridge>();
    }

    /// <summary>
    /// Only the nine particle objects are moved to the layer, not the root object itself.
    /// </summary>
    public override void setLayer(int layer)
    {
        _step1PowerWave.gameObject.layer = layer;
        _step1Dust.gameObject.layer = layer;
        _step3ZeroOne.gameObject.layer = layer;
        _step2Square.gameObject.layer = layer;
        _step3Dust.gameObject.layer = layer;
        _step3PowerWave.gameObject.layer = layer;
        _step3Grow.gameObject.layer = layer;
        _step2Flash.gameObject.layer = layer;
        _step3Ring.gameObject.layer = layer;
    }

    override public void initialize()
    {

        Color c = new Color();
        c.r = Color_Red;
        c.g = Color_Green;
        c.b = Color_Blue;
        c.a = 1f;
        setStartColor(_step1PowerWave, c, true);
        setStartColor(_step1Dust, c, true);
        setStartColor(_step2Square, c, true);
        setStartColor(_step2Flash, c, true);
        setStartColor(_step3ZeroOne, c, true);
        setStartColor(_step3Dust, c, true);
        setStartColor(_step3PowerWave, c, true);
        setStartColor(_step3Grow, c, true);
        setStartColor(_step3Ring, c, true);
        // These objects are hidden right after being restarted, so they appear only when SetAlpha
        // reactivates them, and they then play from the start because playOnAwake is set.
        _step2Square.gameObject.SetActive(false);
        _step2Flash.gameObject.SetActive(false);
        _step3Dust.gameObject.SetActive(false);
        _step3PowerWave.gameObject.SetActive(false);
        _step3Grow.gameObject.SetActive(false);
        _step3Ring.gameObject.SetActive(false);
        _step3ZeroOne.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Color aColor = SetAlpha();
        setStartColor(_step1PowerWave, aColor, false);
        setStartColor(_step1Dust, aColor, false);
        setStartColor(_step2Square, aColor, false);
        setStartColor(_step2Flash, aColor, false);
        setStartColor(_step3Dust, aColor, false);
        setStartColor(_step3PowerWave, aColor, false);
        setStartColor(_step3Grow, aColor, false);
        setStartColor(_step3Ring, aColor, false);
        setStartColor(_step3ZeroOne, aColor, false);
    }

    /// <summary>
    /// Picks a pure hue and a score from the channels: blue wins over green and green over red, and
    /// when all three are above zero the colour is white with red as the score. Example: Color_Red
    /// 1, Color_Green 0, Color_Blue 0.8 gives blue with score 0.8. That passes both 0.33333 and
    /// 0.66666, so stages 2 and 3 turn on and the colour becomes (0, 0.3, 1).
    /// </summary>
    public Color SetAlpha()
    {
        Color color = new Color();
        color.r = 1f;
        color.g = 0f;
        color.b = 0f;
        color.a = 1f;
        float score = Color_Red;
        if (Color_Green > 0)
        {
            color.r = 0f;
            color.g = 1f;
            color.b = 0f;
            score = Color_Green;
        }
        if (Color_Blue > 0)
        {
            color.r = 0f;
            color.g = 0f;
            color.b = 1f;
            score = Color_Blue;
        }
        if (Color_Red > 0 && Color_Green > 0 && Color_Blue > 0)
        {
            score = Color_Red;
            color.r = 1f;
            color.g = 1f;
            color.b = 1f;
        }

        float stepScore = 0.33333f;
        if (score > stepScore)
        {
            _step2Square.gameObject.SetActive(true);
            _step2Flash.gameObject.SetActive(true);
        }
        // Past two thirds, the hue is shifted toward a neighbouring channel by 0.3, except in the
        // all-channels case, which stays white.
        if (score > stepScore * 2)
        {
            color.r = 1f;
            color.g = 0f;
            color.b = 0.3f;
            color.a = 1f;
            if (Color_Green > 0)
            {
                color.r = 0.3f;
                color.g = 1f;
                color.b = 0f;
            }
            if (Color_Blue > 0)
            {
                color.r = 0f;
                color.g = 0.3f;
                color.b = 1f;
            }
            if (Color_Red > 0 && Color_Green > 0 && Color_Blue > 0)
            {
                color.r = 1f;
                color.g = 1f;
                color.b = 1f;
            }
            _step3Dust.gameObject.SetActive(true);
            _step3PowerWave.gameObject.SetActive(true);
            _step3Grow.gameObject.SetActive(true);
            _step3Ring.gameObject.SetActive(true);
            _step3ZeroOne.gameObject.SetActive(true);
        }
        return color;
    }


}
