/*
 * Room-match menu that builds the background, back-button and room UI bridges and wires their
 * buttons. Creating and entering a room differ only in bRoomMake; both set the room game mode and
 * load LoadGameData, while back returns to Title.
 */
using UnityEngine;

public class seqRoom : cSequence {

	RoomMatchBackgroundBridge _roomBackgroundBridge;
	RoomMatchBackBtnBridge _roomBackBtnBridge;
	RoomMatchBridge _roomMatchBridge;

	public seqRoom()
	{
	}

	/*
	// Use this for initialization
	*/
	void Start () {
		m_strSeqName = "Room";

		// All three bridges are created before their buttons are assigned. Each handler plays the
		// decide sound before changing scene.
		_roomBackgroundBridge = RoomMatchBackgroundBridge.Instantiate ();
		_roomBackBtnBridge = RoomMatchBackBtnBridge.Instantiate ();
		_roomMatchBridge = RoomMatchBridge.Instantiate ();

		_roomBackBtnBridge.setBackBtn (back);
		_roomMatchBridge .setCreateButton(makeRoom);
		_roomMatchBridge .setEnterButton(enterRoom);
        
	}

	public void makeRoom(){

        SingletonMonoBehaviour<SoundManager>.Instance.createDecide();

        // True here and false in enterRoom is the only difference between the two paths.
        SingletonMonoBehaviour<SystemSetting>.Instance.bRoomMake = true;
        SingletonMonoBehaviour<SystemSetting>.Instance.GameMode = SystemSetting.eGameMode.kGAME_ROOM;
        SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("LoadGameData");
	}

	public void enterRoom(){

        SingletonMonoBehaviour<SoundManager>.Instance.createDecide();

        SingletonMonoBehaviour<SystemSetting>.Instance.bRoomMake = false;
        SingletonMonoBehaviour<SystemSetting>.Instance.GameMode = SystemSetting.eGameMode.kGAME_ROOM;
        SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("LoadGameData");
	}

	public void back(){

        SingletonMonoBehaviour<SoundManager>.Instance.createDecide();

        SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("Title");
	}
} // end of seqRoom
