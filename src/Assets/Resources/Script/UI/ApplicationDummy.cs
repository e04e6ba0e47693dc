/*
 * Test harness that hides the phase-change and game-start views, logs when each one finishes, and
 * wires the buttons that play them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameOverray
{
	public class ApplicationDummy : MonoBehaviour
	{
		[SerializeField] private PhaseChangeViewBridge phaseChange;
		[SerializeField] private Slider from;
		[SerializeField] private Slider to;
		[SerializeField] private Button phaseChangePlay;

		[SerializeField] private GameStartBridge gameStart;
		[SerializeField] private Button gameStartPlay;

		void Start()
		{
			phaseChange.gameObject.SetActive(false);
			phaseChange.OnPlayEnd.AddListener(() =>
				{
					Debug.Log("Play end");
				}
			);
			phaseChangePlay.onClick.AddListener(() =>
				{
					// Slider values are rounded up, so 1.2 shows as 2 and 2.0 stays 2.
					phaseChange.Play(Mathf.CeilToInt(from.value), Mathf.CeilToInt(to.value));
				}
			);

			gameStart.gameObject.SetActive(false);
			gameStart.OnPlayEnd.AddListener(() =>
				{
					Debug.Log("Play end");
				}
			);
			gameStartPlay.onClick.AddListener(() =>
				{
					gameStart.Play();
				}
			);
		}
	}
}
