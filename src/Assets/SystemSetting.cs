/*
 * Holds app-wide flags and settings in a singleton that survives scene loads, and applies screen
 * and logging setup once in Awake. Other systems read and write its public fields directly, such
 * as the error title and message that errorScene fills.
 */
using UnityEngine;

public class SystemSetting : SingletonMonoBehaviour<SystemSetting>
{
    public enum eGameMode
    {
        kGAME_NONE,
        kGAME_TEST,
        kGAME_DEBUG,
        kGAME_ROOM,
        kGAME_RANDOM,
        kGAME_ROOM_RETRY,
        kGAME_TUTORIAL,
    };

    public eGameMode    GameMode;
    public bool         bDebug;
    public bool         bRelease;
    public bool         bSecurity;
	public bool			bRoomMake;
	public	int			nRoomScore = 500;
	public bool			bForceComMatch;

	public bool			bBackToGame;

	public bool			bWin;

	public	string		strErrorMessage;
	public	string		strErrorTitle;

	public	bool		bYesNoWindow;

	public	bool		bComDrive;

	/// <summary>
	/// Clears only these flags; GameMode, nRoomScore, bWin, bBackToGame and the error texts keep
	/// their values.
	/// </summary>
	public void reset(){
        bDebug = false;
        bRelease = false;
        bSecurity = false;
		bRoomMake = false;
		bYesNoWindow = false;
		bForceComMatch = false;
		bComDrive = false;
    }


	static public	int Width { get; set; }
	static public	int Height { get; set; }


	private	GameObject	_prefabFade = null;
	public	GameObject	prefabFade {
		get {
			return _prefabFade;
		}
	}

    void Awake(){
        initialize();

        reset();

		bBackToGame = false;

		// Captured once at startup and not updated here afterwards.
		Width = Screen.width;
		Height = Screen.height;

		_prefabFade = Resources.Load<GameObject>("Prefab/System/FadePrefab");

		// Allows auto-rotation between both landscape directions; the portrait flags are left as
		// they are.
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;

        if( cDefine.Debug == false )
        {
            if( cDefine.Logging == false )
            {
				// Reached only when Logging is false, so this turns the Unity logger off in
				// non-debug builds.
				Debug.unityLogger.logEnabled = (cDefine.Logging);
            }

            Destroy(this.GetComponent<UIViewUsedMemory>());
        }

        DontDestroyOnLoad(this);
    }

    void Start(){
    }

    void OnDestroy() {
    }

    void OnApplicationPause (bool pauseStatus) {

        // Forwards pause and resume to the network log.
        if (pauseStatus == true)
        {
            NetworkLogSystem.OnPause();
        }
        else
        {
            NetworkLogSystem.OnResume();
        }
    }
}
