/*
 * Loads two prefabs and every sprite in a caller-supplied AssetBundle, then sorts the life-digit
 * sprites by name into one array per decimal place. load(bundle) must come first, since the digit
 * getters and FindSprite read what it fills.
 */
using UnityEngine;

public class ResourceFrontground
{
	private GameObject _PrefabFrontground;
	private GameObject _PrefabLife;

	//すべてのスプライト
	private Sprite[] _Sprites;

	//数字スプライト配列
	static private int _Count = 10; //数字は0～9までの10種類
	//1000の位用スプライト配列
	private Sprite[] _1000 = new Sprite[2];	
	//100の位用スプライト配列
	private Sprite[] _100 = new Sprite[_Count];
	//10の位用スプライト配列
	private Sprite[] _10  = new Sprite[_Count];
	//  1の位用スプライト配列
	private Sprite[] _1   = new Sprite[_Count];
    
	//AssetBundle
	public void load(AssetBundle bundle)
	{
		_PrefabFrontground = bundle.LoadAsset<GameObject>("Frontground");
		_PrefabLife = bundle.LoadAsset<GameObject>("Life");
		// Keeps every sprite from the bundle for FindSprite; the digit loops below depend on this
		// being set first.
		_Sprites = bundle.LoadAllAssets<Sprite>();

		//スプライト配列に読み込んだスプライト画像をセットする
		for(int i = 0; i < _1000.Length; ++i ){
			// Names are prefix plus digit, e.g. i = 1 looks up "Life1000_1"; a missing name leaves
			// a null slot instead of failing.
			var sprite = FindSprite("Life1000_"+i);
			_1000[i] = sprite;
		}
		for(int i = 0; i < _100.Length; ++i ){
			var sprite = FindSprite("Life100_"+i);
			_100[i] = sprite;
		}
		for(int i = 0; i < _10.Length; ++i ){
			var sprite = FindSprite("Life10_"+i);
			_10[i] = sprite;
		}
		for(int i = 0; i < _1.Length; ++i ){
			var sprite = FindSprite("Life1_"+i);
			_1[i] = sprite;
		}
	}

	public GameObject PrefabFrontground{
		get{ return _PrefabFrontground; }
	}
	public GameObject PrefabLife{
		get{ return _PrefabLife; }
	}

	//1000の位のスプライト取得
	public Sprite Life1000(int no) {
		// The thousands array holds only two sprites, so no must be 0 or 1; the other three accept
		// 0 to 9, and any other index throws IndexOutOfRangeException.
		return _1000[no];
	}
	//100の位のスプライト取得
	public Sprite Life100(int no) {
		return _100[no];
	}
	//10の位のスプライト取得
	public Sprite Life10(int no) {
		return _10[no];
	}
	//1の位のスプライト取得
	public Sprite Life1(int no) {
		return _1[no];
	}

	//スプライトの配列から名前から検索
	public Sprite FindSprite(string name){
		// Linear search returning the first sprite whose name matches exactly, or null if none;
		// before load, _Sprites is null and the foreach throws.
		foreach(Sprite sprite in _Sprites){
			if(sprite.name == name){
				return sprite;
			}
		}
		return null;
	}
}
