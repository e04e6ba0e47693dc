/*
 * Drives the result screen from inspector values for preview. Start creates a ResultBridge and
 * registers handlers that only log for its next, tweet and score-recover buttons. Update then
 * pushes the colour, both scores and the recover button's visibility to the bridge every frame, so
 * inspector edits show live.
 */
using UnityEngine;

namespace Result
{
	public class ApplicationDummy : MonoBehaviour
	{
		[SerializeField]
		private ResultBridge _ResultBridge = null;

		[SerializeField, Range(0.0f, 1.0f)]
		private float _R = 0.0f;
		[SerializeField, Range(0.0f, 1.0f)]
		private float _G = 0.0f;
		[SerializeField, Range(0.0f, 1.0f)]
		private float _B = 0.0f;

		[SerializeField, Range(-999, 999)]
		private int _GetScore = 0;

		[SerializeField, Range(0, 9999)]
		private int _TotalScore = 0;

		[SerializeField]
		private bool _VisibleScoreRecover = false;

		//-------------------------------
		private void Start()
		{
			// Replaces any bridge assigned in the inspector; the bridge must exist before Update
			// first runs.
			_ResultBridge = ResultBridge.Instantiate();
			_ResultBridge.SetNextButton(Next);
			_ResultBridge.SetTwitterButton(Tweet);
			_ResultBridge.SetScoreRecoverButton(Recover);
		}

		//-------------------------------
		private void Update()
		{
			if (_VisibleScoreRecover)
			{
				_ResultBridge.ShowScoreRecover();
			}
			else
			{
				_ResultBridge.HideScoreRecover();
			}
				
			Color c = new Color(_R, _G, _B);
			_ResultBridge.SetColor(c);
			_ResultBridge.SetGetScore(_GetScore);
			_ResultBridge.SetTotalScore(_TotalScore);
		}

		//-------------------------------
		public void Next()
		{
			Debug.Log("Next");
		}

		//-------------------------------
		public void Tweet()
		{
			Debug.Log("Tweet");
		}

		//-------------------------------
		public void Recover()
		{
			Debug.Log("Recover");
		}
	}
}
