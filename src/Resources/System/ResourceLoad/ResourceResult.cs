/*
 * Loads the Result prefab from Resources; PrefabResult is null until load() runs.
 */
using UnityEngine;

public class ResourceResult
{
	private GameObject _PrefabResult;

	public void load()
	{
		_PrefabResult = Resources.Load<GameObject>("Prefab/Result");
	}

	public GameObject PrefabResult
	{
		get{ return _PrefabResult; }
	}
}
