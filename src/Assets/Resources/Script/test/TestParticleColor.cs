/*
 * Every frame, copies the inspector RGB sliders into the start color of the particle systems on
 * the first two children, with alpha fixed at 1. setLayer moves those same two children to a
 * layer. playSound keeps the chant sound it starts so that OnDestroy can stop it.
 */
using UnityEngine;

/// <summary>
/// 試験用。パーティクルの色を決める
/// </summary>
public class TestParticleColor : MonoBehaviour
{
	private SoundSE _se;

	[Range(0, 1)]
	public float Color_Red = 1;
	[Range(0, 1)]
	public float Color_Green = 1;
	[Range(0, 1)]
	public float Color_Blue = 1;

	void setStartColor(ParticleSystem particle, Color c)
	{
		var	main = particle.main;
		main.startColor = c;
	}

	public void setLayer(int layer)
	{
		GameObject	child0;

		GameObject	child1;
		// GetChild throws when the index is out of range, so the object needs at least two
		// children.
		child0 = transform.GetChild(0).gameObject;
		child1 = transform.GetChild(1).gameObject;

		child0.layer = layer;
		child1.layer = layer;
	}

	public void playSound(bool action)
	{
		if (action)
		{
			_se = SingletonMonoBehaviour<SoundManager>.Instance.createActionChant();
		}
		else
		{
			_se = SingletonMonoBehaviour<SoundManager>.Instance.createPassivChant();
		}
	}

	/// <summary>
	/// 再生終了
	/// </summary>
	void OnDestroy()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.stopAudio(_se);
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start()
	{

	}

	/// <summary>
	/// フレーム更新
	/// </summary>
	void Update()
	{
		GameObject	child0;

		GameObject	child1;
		child0 = transform.GetChild(0).gameObject;
		child1 = transform.GetChild(1).gameObject;

		Color	color;
		color = new Color();
		color.r = Color_Red;
		color.g = Color_Green;
		color.b = Color_Blue;
		color.a = 1.0f;

		ParticleSystem	particle;
		particle = child0.GetComponent<ParticleSystem>();
		// The start color only affects particles emitted after this call, so slider changes show
		// on new particles.
		setStartColor(particle, color);

		particle = child1.GetComponent<ParticleSystem>();
		setStartColor(particle, color);
	}
}
