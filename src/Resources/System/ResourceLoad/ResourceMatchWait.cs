/*
 * Loads the matching-wait and matching-complete prefabs from Resources in one call; both
 * properties are null until load() runs.
 */
using UnityEngine;

public class ResourceMatchWait
{
	private GameObject _prefabMatchWait;
	private GameObject _prefabMatchComplete;
	public void load()
	{
		_prefabMatchWait = Resources.Load<GameObject>("Prefab/MatchingWait");
		_prefabMatchComplete = Resources.Load<GameObject>("Prefab/MatchingComplete");
	}

	public GameObject prefabMatchWait{
		get{ return _prefabMatchWait; }
	}
	public GameObject prefabMatchComplete{
		get{ return _prefabMatchComplete; }
	}
}
