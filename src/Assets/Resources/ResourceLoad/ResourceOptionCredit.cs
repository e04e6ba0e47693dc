/*
 * Loads the credit, option and ranking prefabs from a Resources folder in one call and hands them
 * out through read-only properties that stay null until load() has run.
 */
using UnityEngine;

public class ResourceOptionCredit {
    private GameObject _prefabOption;
    private GameObject _prefabCredit;
    private GameObject _prefabRanking;

    public void load(){
        _prefabCredit = Resources.Load<GameObject>("Prefab/Credit");
        _prefabOption = Resources.Load<GameObject>("Prefab/Option");
        _prefabRanking = Resources.Load<GameObject>("Prefab/Ranking");
    }
    public GameObject prefabOption
    {
        get{ return _prefabOption; }
    }
    public GameObject prefabCredit
    {
        get{ return _prefabCredit; }
    }
    public GameObject prefabRanking
    {
        get{ return _prefabRanking; }
    }
}
