using UnityEngine;

/// <summary>
/// リソスのスプライトパッククラス
/// </summary>
public class ResourceSpritePack
{
	private Sprite[] _Sprites;

	/// <summary>
	/// AssetBundleをロードする
	/// </summary>
	/// <param name="bundle">Bundle.</param>
	public virtual void load(AssetBundle bundle)
	{
		// Replaces any sprites from an earlier load call with every sprite in the bundle.
		_Sprites = bundle.LoadAllAssets<Sprite>();
	}

	/// <summary>
	/// リソースフォルダからロードする
	/// </summary>
	/// <param name="path">Path.</param>
	public virtual void load(string path)
	{
		// The path is relative to a Resources folder.
		_Sprites = Resources.LoadAll<Sprite>(path);
	}

	/// <summary>
	/// 指定の画像を1枚取得する
	/// </summary>
	/// <returns>The sprite.</returns>
	/// <param name="name">Name.</param>
	public Sprite FindSprite(string name)
	{
		// Linear search by exact name that returns the first match, or null if none matches. load
		// must run first or _Sprites is null.
		for (int i = 0; i < _Sprites.Length; i++) {
			Sprite sprite = _Sprites [i];
			if (string.Equals (sprite.name, name)) {
				return sprite;
			}
		}
		return null;
	}
}
