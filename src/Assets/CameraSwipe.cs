/*
 * Drives a sub-camera that shows one of three enemy characters, chosen by swiping. Each frame,
 * once the game has started, a press in the left 40% of the screen starts a drag that slides the
 * camera sideways by half the pointer travel. On release, the swipe direction moves the side state
 * one step around a loop and sets the camera's culling mask to that character's layer. While no
 * drag is active, the camera eases toward the x of the current side, with the side state and drag
 * start values kept in fields between frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwipe : MonoBehaviour {

	public enum eCameraSide {
		kCAMERA_LEFT,
		kCAMERA_CENTER,
		kCAMERA_RIGHT,
	};

	private bool			m_bCameraSwipe;
	private Vector3			m_vStart;
	private Vector3			m_vEnd;

	/// <summary>
	/// Side state: CENTER pairs with enemy 0, RIGHT with enemy 1 and LEFT with enemy 2, the same
	/// index written to m_ActiveSubCamera.
	/// </summary>
	private eCameraSide		m_eCameraSide = eCameraSide.kCAMERA_CENTER;
	private Vector3			m_vCameraPos;
	private bool			m_bDrag;
	private bool			_init;

	void Update() {

		// Nothing runs, the easing included, until the engine reports that the game has started.
		_init = SingletonMonoBehaviour<GlobalSpace>.Instance.m_GameEngine.isStartGame();
		if (!_init) {
			return;
		}

		// Resting x of the sub-camera for each side, 552 units apart; they are locals, so the
		// offset added further down lasts for this frame only.
		float LEFT_X		= -1490.0f;
		float CENTER_X		=  -938.0f;
		float RIGHT_X		=  -386.0f;

		Vector3 	MousePos = SingletonMonoBehaviour<InputManager>.Instance.getMousePosition();

		if( SingletonMonoBehaviour<InputManager>.Instance.isTriggerMouseDown() )
		{

			m_bDrag = true;

			m_vStart = MousePos;
			m_vCameraPos = SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.transform.localPosition;

			// Only presses with x in the left 40% of the screen arm a swipe; other presses still
			// set m_bDrag, which pauses the easing.
			if (MousePos.x >= 0.0f && MousePos.x<=Screen.width*0.4f
				&& MousePos.y >= Screen.height*0.0f && MousePos.y<=Screen.height)
			{
				m_bCameraSwipe = true;
			}
			else
			{
				m_bCameraSwipe = false;
			}
		}

		if( Input.GetMouseButton(0) )
		{
			m_bDrag = true;

			MousePos = SingletonMonoBehaviour<InputManager>.Instance.getMousePosition();
			m_vEnd = MousePos;

			if( m_bCameraSwipe )
			{
				// The offset is half the travel and positive when dragging left: start 500 and
				// current 300 give +100, clamped to ±300 and added to the camera position captured
				// at the press.
				float x = ( m_vStart.x - m_vEnd.x ) * 0.5f;
				float max = 300;
				if (x > max) {
					x = max;
				}
				if (x < -max) {
					x = -max;
				}

				Vector3 pos = m_vCameraPos;
				pos.x += x;
				SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.transform.localPosition = pos;
			}
		}

		if( Input.GetMouseButtonUp(0) )
		{
			m_bDrag = false;
			
			if( m_bCameraSwipe )
			{
				// Uses the last position recorded while the button was held; with the ±10 dead
				// zone a short tap changes nothing.
				float x = ( m_vStart.x - m_vEnd.x ) * 0.5f;
				if( Mathf.Abs(x) > 10)
				{
					SingletonMonoBehaviour<SoundManager>.Instance.createSwipe();
				}

				// Positive x steps CENTER→RIGHT→LEFT→CENTER and negative x steps the reverse, so
				// the three sides form a loop.
				switch(m_eCameraSide)
				{

				case eCameraSide.kCAMERA_LEFT:

					if (x > 10)
					{
						int layer = 1 << LayerMask.NameToLayer("Chara"+ SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[0].getPlayerIndex());
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.cullingMask = layer;

						m_eCameraSide = eCameraSide.kCAMERA_CENTER;
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera = 0;
						SingletonMonoBehaviour<GlobalSpace>.Instance.viewEnemyCardEffect(false);
					}
					if (x < -10)
					{
						int layer = 1 << LayerMask.NameToLayer("Chara"+ SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[1].getPlayerIndex());
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.cullingMask = layer;

						m_eCameraSide = eCameraSide.kCAMERA_RIGHT;
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera = 1;
						SingletonMonoBehaviour<GlobalSpace>.Instance.viewEnemyCardEffect(false);

						// Wrapping from LEFT to RIGHT places the camera 100 beyond the right
						// resting x, at -286, so the easing slides it in from past that end.
						Vector3 pos = SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.transform.localPosition;
						pos.x = RIGHT_X + 100;
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.transform.localPosition = pos;
					}
					break;

				case eCameraSide.kCAMERA_CENTER:
					if (x < -10)
					{
						int layer = 1 << LayerMask.NameToLayer("Chara"+ SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[2].getPlayerIndex());
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.cullingMask = layer;

						m_eCameraSide = eCameraSide.kCAMERA_LEFT;
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera = 2;
						SingletonMonoBehaviour<GlobalSpace>.Instance.viewEnemyCardEffect(false);
					}
					if (x > 10)
					{
						int layer = 1 << LayerMask.NameToLayer("Chara"+ SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[1].getPlayerIndex());
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.cullingMask = layer;

						m_eCameraSide = eCameraSide.kCAMERA_RIGHT;
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera = 1;
						SingletonMonoBehaviour<GlobalSpace>.Instance.viewEnemyCardEffect(false);
					}
					break;

				case eCameraSide.kCAMERA_RIGHT:

					if (x < -10)
					{
						int layer = 1 << LayerMask.NameToLayer("Chara"+ SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[0].getPlayerIndex());
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.cullingMask = layer;

						m_eCameraSide = eCameraSide.kCAMERA_CENTER;
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera = 0;
						SingletonMonoBehaviour<GlobalSpace>.Instance.viewEnemyCardEffect(false);
					}
					if (x > 10)
					{
						int layer = 1 << LayerMask.NameToLayer("Chara"+ SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[2].getPlayerIndex());
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.cullingMask = layer;

						m_eCameraSide = eCameraSide.kCAMERA_LEFT;
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera = 2;
						SingletonMonoBehaviour<GlobalSpace>.Instance.viewEnemyCardEffect(false);

						Vector3 pos = SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.transform.localPosition;
						// Mirror of the wrap above: the camera jumps to -1590, just beyond the
						// left resting x.
						pos.x = LEFT_X - 100;
						SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.transform.localPosition = pos;
					}
					break;
				}
			}
		}

		// Also runs on the release frame, since m_bDrag has just been cleared.
		if (false == m_bDrag) 
		{
			if (SingletonMonoBehaviour<GlobalSpace>.IsInstance) 
			{
				GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl (SingletonMonoBehaviour<GlobalSpace>.Instance.getCurrentEnemyPlayerIndex ());
				if (null != girl && null != girl.GirlModel && ModelData.eModelType.kMODEL_TUNDERE == girl.GirlModel.ModelData.ModelType) {
					// For this model type all three targets shift by 15, for this frame only.
					float WET = 15.0f;
					LEFT_X += WET;
					CENTER_X += WET;
					RIGHT_X += WET;
				}
			}

			Vector3 pos = SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.transform.localPosition;

			switch(m_eCameraSide)
			{
			case eCameraSide.kCAMERA_LEFT:
				// Each frame closes half of the remaining gap: from -1000 toward -938 it gives
				// -969, then -953.5, approaching without overshoot.
				pos.x = ( LEFT_X - pos.x ) * 0.5f + pos.x;
				break;
			case eCameraSide.kCAMERA_CENTER:
				pos.x = ( CENTER_X - pos.x ) * 0.5f + pos.x;
				break;
			case eCameraSide.kCAMERA_RIGHT:
				pos.x = ( RIGHT_X - pos.x ) * 0.5f + pos.x;
				break;
			}
			SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.transform.localPosition = pos;
		}
	}
}
