using UnityEngine;
using Effect;

public class GirlStatus : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	//カード効果の追加
	public void addCardEffect( CardParam param ){
		
	}
	
	//カード効果の解除
	public void removeCardEffect( CardParam param ){

	}
}
