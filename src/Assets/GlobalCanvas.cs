/*
 * Publishes this object's Canvas statically and keeps it across scene loads; it is null before
 * Start.
 */
using UnityEngine;

public class GlobalCanvas : MonoBehaviour {

    public static Canvas Canvas;

    // Use this for initialization
	void Start () {
		Canvas = GetComponent<Canvas>();
		DontDestroyOnLoad(this.gameObject);
	}
}
