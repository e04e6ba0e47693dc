using UnityEngine;

public class CustomDamageEffect : MonoBehaviour {
	void Start () {
	}

	void Update () {
	}
}
