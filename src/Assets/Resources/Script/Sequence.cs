/*
 * Start and Update have empty bodies, so attaching this component has no effect.
 */
using UnityEngine;

public class Sequence : MonoBehaviour
{
	void Start()
	{

	}
		
	// フレーム更新
	void Update ()
	{
		
	}
}
