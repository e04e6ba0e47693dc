/*
 * Loads a "Background" prefab and every sprite from an asset bundle. FindSprite searches linearly
 * by name and returns the first match, or null if none. load must run before FindSprite.
 */
using UnityEngine;

public class ResourceBackground{
    private GameObject _PrefabBackground;
    private Sprite[] _Sprites;

    public void load(AssetBundle bundle)
    {
        _PrefabBackground = bundle.LoadAsset<GameObject>("Background");
        _Sprites = bundle.LoadAllAssets<Sprite>();
    }

    public GameObject PrefabBackground{
        get{ return _PrefabBackground; }
    }
    public Sprite FindSprite(string name)
    {
        foreach (var sprite in _Sprites)
        {
            if (sprite.name == name)
            {
                return sprite;
            }
        }
        return null;
    }
}
