/*
 * Loads the CardView prefab from a given AssetBundle and exposes it through PrefabCard; null until
 * load runs.
 */
using UnityEngine;

public class ResourceCardPrefab
{
    private GameObject _PrefabCard;

    public ResourceCardPrefab()
    {

    }

    public void load(AssetBundle bundle)
    {
        _PrefabCard = bundle.LoadAsset<GameObject>("CardView");
    }

    public GameObject PrefabCard { get { return _PrefabCard; } }
}
