/*
 * Cycles the color of the attached UI Graphic around the hue wheel at a fixed saturation and
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Test.ParticleBlend
{
	[RequireComponent(typeof(Graphic))]
	public class HSVAnimation : MonoBehaviour
	{
		new Color color;
		float hue;
		Graphic graphic;

		[Range(0, 1)]
		[SerializeField]
		float speed = 1.0f;

		[Range(0, 1)]
		[SerializeField]
		float saturate = 1.0f;

		[Range(0, 1)]
		[SerializeField]
		float value = 1.0f;

		void OnEnable()
		{
			graphic = GetComponent<Graphic>();
		}

		void Update()
		{
			hue += Time.deltaTime * speed;

			// At speed 1 a full cycle takes about one second; hue resets to 0 instead of carrying
			// the overshoot.
			if (hue > 1.0f)
			{
				hue = 0.0f;
			}

			color = Color.HSVToRGB(hue, saturate, value);
			if (graphic)
			{
				graphic.color = color;
			}
		}
	}
}
