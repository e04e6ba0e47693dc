/*
 * Extends ResourceSpritePack so that either load overload, from an AssetBundle or from a path,
 * first runs the base loading and then loadSubSprite.
 */
using UnityEngine;
public class ResourceCardData : ResourceSpritePack
{
    public ResourceCardData()
    {

    }

    public override void load(AssetBundle bundle)
    {
        base.load(bundle);
        loadSubSprite();
    }

    public override void load(string path)
    {
        base.load(path);
        loadSubSprite();
    }

    private void loadSubSprite()
    {
    }

}
