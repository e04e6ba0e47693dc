/*
 * Plays the strong cut-in animation and sound. Instantiate creates the object through
 * Utility.Instantiate.Create, while InstantiateLocal loads and instantiates the prefab directly.
 * endEffect removes the object through Utility.Instantiate.Destroy, but only when IsMine is true.
 */
using UnityEngine;

public class StrongBridge : Utility.Behaviour
{

    [SerializeField] private Animator _Animator;
    
    public static StrongBridge Instantiate()
    {
        var obj = Utility.Instantiate.Create("Prefab/EffectStrong");
        return obj.GetComponent<StrongBridge>();
    }

    public static StrongBridge InstantiateLocal()
    {
        var prefab = Resources.Load<GameObject>("Prefab/EffectStrong");
        var obj = Object.Instantiate(prefab);
        return obj.GetComponent<StrongBridge>();
    }

    public void startAnim()
    {
        _Animator.SetTrigger("In");
        SingletonMonoBehaviour<SoundManager>.Instance.createCutinStrong();

    }

    public void endEffect()
    {
        if (IsMine)
        {
            Utility.Instantiate.Destroy(gameObject);
        }
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }
}
