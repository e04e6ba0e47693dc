using UnityEngine;

/// <summary>
/// タイトル表示用のリソース
/// </summary>
public class ResourceTitle
{
	private GameObject _prefabTitle;

	public void load()
	{
		// Returns null if no prefab exists at this Resources path. prefabTitle stays null until
		// load is called.
		_prefabTitle = Resources.Load<GameObject> ("Prefabs/Title");
	}

	/// <summary>
	/// タイトルのPrefab
	/// </summary>
	/// <value>The prefab title.</value>
	public GameObject prefabTitle {
		get {
			return _prefabTitle;
		}
	}
}
