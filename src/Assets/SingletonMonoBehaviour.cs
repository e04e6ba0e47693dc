using UnityEngine;

// シーンに一つだけ置くコンポーネントの基底
//  Instance : 登録済みのもの、無ければシーンから探す。見つからなければ null (GlobalSpace は対戦中だけ居る)
//  Destroy されたものは null と等しくなるので、次のシーンの新しいものが登録される (seqClearCache)
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			return IsInstance ? _instance : null;
		}
	}

	// 作らずに、居るかどうかだけ
	public static bool IsInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();
			}
			return _instance != null;
		}
	}

	// Awake で呼ぶ。既に別のものが登録されていれば自分の GameObject を消して false (先のものを残す)
	protected bool initialize()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(this.gameObject);
			return false;
		}
		_instance = this as T;
		return true;
	}

	// OnDestroy で呼ぶ (自前の OnDestroy を持つ派生クラス用)
	protected void terminate()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	void OnDestroy()
	{
		terminate();
	}
}
