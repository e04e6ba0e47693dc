/*
 * Loads an effect prefab from Resources and drives its three particle systems: callers can move
 * it, set its render layer and recolor all three, and the object destroys itself once none of them
 * is still alive.
 */
using UnityEngine;

public class BigDamageBridge : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem _square;

    [SerializeField]
    private ParticleSystem _flash;

    [SerializeField]
    private ParticleSystem _hit;

    public static BigDamageBridge Instantiate()
    {
        GameObject prefab = Resources.Load<GameObject>("Prefab/BigDamage");

        GameObject go = Instantiate(prefab);
        return go.GetComponent<BigDamageBridge>();
    }

    public void SetLayer(int layer)
    {
        _square.gameObject.layer = layer;
        _flash.gameObject.layer = layer;
        _hit.gameObject.layer = layer;
    }

    /// <summary>
    /// Sets the start color, then turns the object off and on so that, with play on awake enabled,
    /// the system restarts and new particles use the color.
    /// </summary>
    void SetColor(ParticleSystem particle, Color color)
    {
        ParticleSystem.MainModule main = particle.main;
        main.startColor = color;
        main.playOnAwake = true;

        particle.gameObject.SetActive(false);
        particle.gameObject.SetActive(true);        
    }

    public void SetColor(Color color)
    {
        SetColor(_square, color);
        SetColor(_flash, color);
        SetColor(_hit, color);
    }

    public void SetPosition(Transform transform)
    {
        this.gameObject.transform.position = transform.position;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!_square.IsAlive() && !_flash.IsAlive() && !_hit.IsAlive())
        {
            Destroy(this.gameObject);
        }
    }
}
