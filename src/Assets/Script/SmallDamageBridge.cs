/*
 * Spawns a small hit effect of three particle systems that destroys itself once all of them have
 * finished. The caller places it with SetPosition and calls SetColor, which tints and restarts
 * each system. Update keeps the object until none of the three is alive.
 */
using UnityEngine;
//beam, bullet
public class SmallDamageBridge : MonoBehaviour
{

    [SerializeField] private ParticleSystem _square;
    [SerializeField] private ParticleSystem _flash;
    [SerializeField] private ParticleSystem _hit;
    

    public static SmallDamageBridge Instantiate()
    {
        var prefab = Resources.Load<GameObject>("Prefab/SmallDamage");
        var obj = Object.Instantiate(prefab);
        return obj.GetComponent<SmallDamageBridge>();
    }

    public void SetLayer(int layer)
    {
        _square.gameObject.layer = layer;
        _flash.gameObject.layer = layer;
        _hit.gameObject.layer = layer;
    }

    /// <summary>
    /// The system is restarted by toggling its object with playOnAwake set, so each public SetColor
    /// call replays the whole effect from the start.
    /// </summary>
    private void SetColor(ParticleSystem particle, Color color)
    {
        var main = particle.main;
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
        gameObject.transform.position = transform.position;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (_square.IsAlive()) return;
        if (_flash.IsAlive()) return;
        if (_hit.IsAlive()) return;
        Destroy(gameObject);
    }
}
