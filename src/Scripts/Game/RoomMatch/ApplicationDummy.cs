/*
 * Preview harness for the room-match screens: Start creates the background, back button, number
 * pad, lobby and match panels from ResourceManager prefabs, then wires the digit keys, create,
 * enter and lobby tweet buttons to handlers that only log. Update then shows or hides the match,
 * number and lobby panels each frame from the three inspector toggles, so several can be visible
 * at once, or none.
 */
using UnityEngine;

namespace RoomMatch
{
	public class ApplicationDummy : MonoBehaviour
	{
		[SerializeField]
		private bool _Match = false;
		[SerializeField]
		private bool _Number = false;
		[SerializeField]
		private bool _Lobby = false;

		/// <summary>
		/// The background and back-button bridges get no handlers and are never toggled in Update.
		/// </summary>
		private RoomMatchBackgroundBridge _Background = null;
		private RoomMatchBridge _RoomMatchBridge = null;
		private RoomMatchBackBtnBridge _RoomMatchBackBridge = null;
		private RoomNumberEnterBridge _RoomNumberBridge = null;
		private RoomLobbyBridge _RoomLobbyBridge = null;

		//-------------------------------
		private void Start()
		{
			_Background = RoomMatchBackgroundBridge.Instantiate();
			_RoomMatchBackBridge = RoomMatchBackBtnBridge.Instantiate();
			_RoomNumberBridge = RoomNumberEnterBridge.Instantiate();
			_RoomLobbyBridge = RoomLobbyBridge.Instantiate();
			_RoomMatchBridge = RoomMatchBridge.Instantiate();

			// Each digit key gets its own method that logs that digit; the pad's back and enter
			// buttons get no handlers here.
			_RoomNumberBridge.setBtn0(new UnityEngine.Events.UnityAction(set0));
			_RoomNumberBridge.setBtn1(new UnityEngine.Events.UnityAction(set1));
			_RoomNumberBridge.setBtn2(new UnityEngine.Events.UnityAction(set2));
			_RoomNumberBridge.setBtn3(new UnityEngine.Events.UnityAction(set3));
			_RoomNumberBridge.setBtn4(new UnityEngine.Events.UnityAction(set4));
			_RoomNumberBridge.setBtn5(new UnityEngine.Events.UnityAction(set5));
			_RoomNumberBridge.setBtn6(new UnityEngine.Events.UnityAction(set6));
			_RoomNumberBridge.setBtn7(new UnityEngine.Events.UnityAction(set7));
			_RoomNumberBridge.setBtn8(new UnityEngine.Events.UnityAction(set8));
			_RoomNumberBridge.setBtn9(new UnityEngine.Events.UnityAction(set9));
			_RoomMatchBridge.setCreateButton(new UnityEngine.Events.UnityAction(setCreate));
			_RoomMatchBridge.setEnterButton(new UnityEngine.Events.UnityAction(setEnter));
			_RoomLobbyBridge.setTweetButton(new UnityEngine.Events.UnityAction(btnTweet));
		}

		//-------------------------------
		private void Update()
		{
			// SetActive runs every frame, so these toggles override any visibility set on these
			// panels by other code.
			_RoomMatchBridge.gameObject.SetActive(_Match);
			_RoomNumberBridge.gameObject.SetActive(_Number);
			_RoomLobbyBridge.gameObject.SetActive(_Lobby);
		}

		public void setEnter()
		{
			Debug.Log("Enter");
		}
		public void setCreate()
		{
			Debug.Log("Create");
		}
		public void set0()
		{
			Debug.Log(0);
		}
		public void set1()
		{
			Debug.Log(1);
		}
		public void set2()
		{
			Debug.Log(2);
		}
		public void set3()
		{
			Debug.Log(3);
		}
		public void set4()
		{
			Debug.Log(4);
		}
		public void set5()
		{
			Debug.Log(5);
		}
		public void set6()
		{
			Debug.Log(6);
		}
		public void set7()
		{
			Debug.Log(7);
		}
		public void set8()
		{
			Debug.Log(8);
		}
		public void set9()
		{
			Debug.Log(9);
		}
		public void btnTweet()
		{
			Debug.Log("Tweet");
		}
	}
}
