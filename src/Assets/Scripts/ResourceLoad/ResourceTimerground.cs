/*
 * Loads timer-display prefabs and sprites from one asset bundle and serves them by property, by
 * digit index or by name. load must run before the getters return anything other than null, and
 * before FindSprite, which walks the array that load fills.
 */
using UnityEngine;

/// <summary>
/// タイマーグラウンド用リソースを管理
/// </summary>
public class ResourceTimerground
{
	private GameObject _PrefabTimerground;
	private GameObject _PrefabTimerGause;
	private GameObject _PrefabTimerGaugeCircle;
	private Sprite _Phase1;
	private Sprite _Phase2;
	private Sprite _Phase3;
	private Sprite[] _Sprites;
	/// <summary>
	/// Fixed at ten slots, so TimerNo accepts indexes 0 to 9; any other index throws
	/// IndexOutOfRangeException.
	/// </summary>
	private Sprite[] _TimerNo = new Sprite[10];


	public void load(AssetBundle bundle)
	{
		_PrefabTimerground = bundle.LoadAsset<GameObject> ("Timerground");
		_PrefabTimerGause = bundle.LoadAsset<GameObject> ("TimerGauge");
		_PrefabTimerGaugeCircle = bundle.LoadAsset<GameObject> ("TimerGaugeCircle");
		_Phase1 = bundle.LoadAsset<Sprite> ("phase_number_01");
		_Phase2 = bundle.LoadAsset<Sprite> ("phase_number_02");
		_Phase3 = bundle.LoadAsset<Sprite> ("phase_number_03");
		for (int i = 0; i < _TimerNo.Length; i++) {
			// The names built here run from Phase00 to Phase09, one per slot.
			_TimerNo [i] = bundle.LoadAsset<Sprite>("Phase0" + i);
		}
		// Holds every sprite in the bundle, including those loaded by name above, so FindSprite
		// can reach any of them.
		_Sprites = bundle.LoadAllAssets<Sprite>();
	}

	public GameObject PrefabTimerground {
		get {
			return _PrefabTimerground;
		}
	}
	public GameObject PrefabTimerGauge {
		get {
			return _PrefabTimerGause;
		}
	}
	public GameObject PrefabTimerGaugeCircle {
		get {
			return _PrefabTimerGaugeCircle;
		}
	}
	public Sprite Phase1 {
		get {
			return _Phase1;
		}
	}
	public Sprite Phase2 {
		get {
			return _Phase2;
		}
	}
	public Sprite Phase3 {
		get {
			return _Phase3;
		}
	}
	public Sprite TimerNo(int no)
	{
		return _TimerNo[no];
	}
	/// <summary>
	/// 指定の画像を1枚取得する
	/// </summary>
	/// <returns>The sprite.</returns>
	/// <param name="name">Name.</param>
	public Sprite FindSprite(string name)
	{
		// Linear search that returns the first sprite whose name matches exactly and
		// case-sensitively, or null if none does.
		foreach (Sprite sprite in _Sprites) {
			if (sprite.name == name) {
				return sprite;
			}
		}
		return null;
	}
}
