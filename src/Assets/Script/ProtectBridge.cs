/*
 * Shows a single protect particle system. The caller creates it with Instantiate and places it
 * with SetPosition, and SetColor tints and restarts the system. Update destroys the object on the
 * first frame the system is no longer alive.
 */
using UnityEngine;

public class ProtectBridge : MonoBehaviour
{

    [SerializeField] private ParticleSystem _protect;

    public static ProtectBridge Instantiate()
    {
        var prefab = Resources.Load<GameObject>("Prefab/Protect");
        var obj = Object.Instantiate(prefab);
        return obj.GetComponent<ProtectBridge>();
    }

    public void SetLayer(int layer)
    {
        _protect.gameObject.layer = layer;
    }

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
        SetColor(_protect, color);
    }

    /// <summary>
    /// Copies only the world position of the given transform; rotation and parent stay untouched.
    /// </summary>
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
        if (_protect.IsAlive()) return;
        Destroy(gameObject);
    }


}
