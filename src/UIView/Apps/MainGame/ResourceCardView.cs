/*
 * Gathers what card views need from Resources: the CardView prefab, every sprite in the
 * TextureCardView folder, and a fixed list of illustration textures. load must run first, since it
 * creates the list and array that LoadIllust and FindSprite scan. Both lookups walk their
 * collection in order and return the first asset whose name equals the requested one, or null when
 * none does.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceCardView
{
    private GameObject _PrefabCardView;
    private Sprite[] _Sprites;
    /// <summary>
    /// Illustration textures in the order load adds them; LoadIllust searches this list by name.
    /// </summary>
    private List<Texture> _Illust;

    public ResourceCardView()
    {
    }

    public void load()
    {
        // Resources paths are relative to a Resources folder and carry no file extension. LoadAll
        // returns every Sprite under that folder as one array, including sub-sprites of sliced
        // textures.
        _PrefabCardView = Resources.Load<GameObject>("Prefab/CardView");
        _Sprites = Resources.LoadAll<Sprite>("TextureCardView");
        // A new list is made on each call, so calling load twice replaces the earlier list instead
        // of appending duplicates. Every path must load, because a null entry would make
        // LoadIllust throw when the loop reaches it.
        _Illust = new List<Texture>();
        _Illust.Add(Resources.Load<Texture>("Illust/action"));
        _Illust.Add(Resources.Load<Texture>("Illust/aisiteru"));
        _Illust.Add(Resources.Load<Texture>("Illust/antano"));
        _Illust.Add(Resources.Load<Texture>("Illust/container_01"));
        _Illust.Add(Resources.Load<Texture>("Illust/container_02"));
        _Illust.Add(Resources.Load<Texture>("Illust/container_03"));
        _Illust.Add(Resources.Load<Texture>("Illust/destruct_01"));
        _Illust.Add(Resources.Load<Texture>("Illust/destruct_02"));
        _Illust.Add(Resources.Load<Texture>("Illust/destruct_03"));
        _Illust.Add(Resources.Load<Texture>("Illust/engagering_01"));
        _Illust.Add(Resources.Load<Texture>("Illust/engagering_02"));
        _Illust.Add(Resources.Load<Texture>("Illust/engagering_03"));
        _Illust.Add(Resources.Load<Texture>("Illust/issyoni"));
        _Illust.Add(Resources.Load<Texture>("Illust/iterator_01"));
        _Illust.Add(Resources.Load<Texture>("Illust/iterator_02"));
        _Illust.Add(Resources.Load<Texture>("Illust/iterator_03"));
        _Illust.Add(Resources.Load<Texture>("Illust/jiganomebae"));
        _Illust.Add(Resources.Load<Texture>("Illust/junsin_r"));
        _Illust.Add(Resources.Load<Texture>("Illust/kantigai"));
        _Illust.Add(Resources.Load<Texture>("Illust/karen"));
        _Illust.Add(Resources.Load<Texture>("Illust/kouki"));
        _Illust.Add(Resources.Load<Texture>("Illust/kowareta"));
        _Illust.Add(Resources.Load<Texture>("Illust/mesod_01"));
        _Illust.Add(Resources.Load<Texture>("Illust/mesod_02"));
        _Illust.Add(Resources.Load<Texture>("Illust/mesod_03"));
        _Illust.Add(Resources.Load<Texture>("Illust/overflow_01"));
        _Illust.Add(Resources.Load<Texture>("Illust/overflow_02"));
        _Illust.Add(Resources.Load<Texture>("Illust/overflow_03"));
        _Illust.Add(Resources.Load<Texture>("Illust/passive"));
        _Illust.Add(Resources.Load<Texture>("Illust/sakaraenai"));
        _Illust.Add(Resources.Load<Texture>("Illust/satui"));
        _Illust.Add(Resources.Load<Texture>("Illust/sinobu_01"));
        _Illust.Add(Resources.Load<Texture>("Illust/sinobu_02"));
        _Illust.Add(Resources.Load<Texture>("Illust/sinobu_03"));
        _Illust.Add(Resources.Load<Texture>("Illust/sinsou"));
        _Illust.Add(Resources.Load<Texture>("Illust/sitto"));
        _Illust.Add(Resources.Load<Texture>("Illust/situren_01"));
        _Illust.Add(Resources.Load<Texture>("Illust/situren_02"));
        _Illust.Add(Resources.Load<Texture>("Illust/situren_03"));
        _Illust.Add(Resources.Load<Texture>("Illust/sokkenai"));
        _Illust.Add(Resources.Load<Texture>("Illust/soumatou"));
        _Illust.Add(Resources.Load<Texture>("Illust/structer_01"));
        _Illust.Add(Resources.Load<Texture>("Illust/structer_02"));
        _Illust.Add(Resources.Load<Texture>("Illust/structer_03"));
        _Illust.Add(Resources.Load<Texture>("Illust/test"));
        _Illust.Add(Resources.Load<Texture>("Illust/torikago"));
        _Illust.Add(Resources.Load<Texture>("Illust/wahei"));
        _Illust.Add(Resources.Load<Texture>("Illust/watashi"));
        _Illust.Add(Resources.Load<Texture>("Illust/watasiha"));
        _Illust.Add(Resources.Load<Texture>("Illust/white_girl"));
    }

    public GameObject PrefabCardView { get { return _PrefabCardView; } }
    /// <summary>
    /// Hands out the cached array itself, not a copy, so changes a caller makes to it also change
    /// what FindSprite sees.
    /// </summary>
    public Sprite[] Sprites { get { return _Sprites; } }

    /// <summary>
    /// Matches against Texture.name, which is the asset's file name without folder or extension.
    /// For example, LoadIllust("action") returns the texture loaded from Illust/action, and an
    /// unlisted name returns null.
    /// </summary>
    public Texture LoadIllust(string name)
    {
        for(int i=0; i<_Illust.Count; ++i)
        {
            var illust = _Illust[i];
            if (illust.name == name)
            {
                return illust;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads through the Sprites property and compares with string.Equals, an ordinal
    /// case-sensitive match, so a name differing only in case returns null.
    /// </summary>
    public Sprite FindSprite(string name)
    {
        for(int i=0; i<Sprites.Length; ++i)
        {
            var sprite = Sprites[i];
            if(string.Equals(sprite.name, name))
            {
                return sprite;
            }
        }
        return null;
    }
}
