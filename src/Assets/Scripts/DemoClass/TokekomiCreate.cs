/*
 * Test helper that creates a red TokekomiEffectBridge under the assigned canvas when CreateEffect
 * is called.
 */
using UnityEngine;

public class TokekomiCreate : MonoBehaviour
{
	[SerializeField]
	private Canvas _canvas = null;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void CreateEffect()
	{
		Color color = Color.white;
		color.r = 1.0f;
		color.g = 0.0f;
		color.b = 0.0f;
		color.a = 1.0f;
		 
		var obj = TokekomiEffectBridge.Instantiate( color );
		obj.transform.SetParent( _canvas.transform );

		Vector3 pos = new Vector3();
		pos.x = 0.0f;
		pos.y = 0.0f;
		pos.z = 0.0f;


		// The effect sits at the canvas origin and is scaled by 10 in x and y, leaving z at 1.
		obj.transform.localPosition = pos;

		Vector3 scale = new Vector3();
		scale.x = 10.0f;
		scale.y = 10.0f;
		scale.z = 1.0f;


		obj.transform.localScale = scale;
	}
}
