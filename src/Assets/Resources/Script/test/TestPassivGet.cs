/*
 * Tints this object's particle system once in Start from the inspector sliders, then destroys the
 * object as soon as the system is no longer alive.
 */
using UnityEngine;

public class TestPassivGet : MonoBehaviour
{
	[Range(0, 1)]
	public float Color_Red = 1;
	[Range(0, 1)]
	public float Color_Green = 1;
	[Range(0, 1)]
	public float Color_Blue = 1;

	// Use this for initialization
	void Start ()
	{
		ParticleSystem	particle;
		particle = GetComponent<ParticleSystem>();
		var main = particle.main;

		Color	color;
		color = new Color();
		color.r = Color_Red;
		color.g = Color_Green;
		color.b = Color_Blue;
		color.a = 1.0f;

		main.startColor = color;
	}
	
	// フレーム更新
	void Update ()
	{
		ParticleSystem	particle;
		particle = GetComponent<ParticleSystem>();
		// IsAlive stays true while the system or any of its particles is still active, so
		// destruction waits for the last particle.
		if (particle.IsAlive() == false)
		{
			Destroy(gameObject);
		}
	}
}
