/*
 * Loads the DetailView prefab from a caller-supplied AssetBundle; the property is null until
 * load(bundle) runs.
 */
using UnityEngine;

public class ResourceDetailView {

	private GameObject _PrefabDetailView;

	//AssetBundle
	public void load(AssetBundle bundle){
		_PrefabDetailView = bundle.LoadAsset<GameObject>("DetailView");
	}
	public GameObject PrefabDetailView{
		get{ return _PrefabDetailView; }
	}
}
