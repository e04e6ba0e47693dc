/*
 * Runs scene changes and screen fades for the whole app and turns failures into a switch to the
 * error scene. requestNextScene fades out, loads the requested scene inside the fade-out callback,
 * then fades in, with the fade objects surviving the load. A separate fade pair lets a scene fade
 * out, poll isExecScene and fade back in without loading. errorScene logs the code, leaves the
 * network room, fills SystemSetting's error text and requests the error scene, after which further
 * requests are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public  class SceneSystem : SingletonMonoBehaviour<SceneSystem> {

    //  エラーコード
	static public string ERROR_GAME_ENGINE_BATTLE_SAFE_CODE							= "1001";
	static public string ERROR_GAME_ENGINE_SET_LOG									= "1002";

	static public string ERROR_LOBBY_TEST_GAME_GET_BATTLE_SAFE_CODE					= "1003";
	static public string ERROR_LOBBY_TEST_GAME_SET_BATTLE_SAFE_CODE_NOT_USER		= "1004";
	static public string ERROR_LOBBY_TEST_GAME_SET_BATTLE_SAFE_CODE_GUILTY			= "1005";
	static public string ERROR_LOBBY_TEST_GAME_SET_LOG								= "1006";

	static public string ERROR_LOBBY_TEST_SET_USER_RANK								= "1007";

	static public string ERROR_DEVELOP_TEST_GET_USER_DATA							= "1008";
	static public string ERROR_DEVELOP_TEST_IS_AVAILABLE_UNIQUE_CODE				= "1009";

	static public string ERROR_LOAD_SEQ_DATA_IS_AVAILABLE_UNIQUE_CODE				= "1010";

	static public string ERROR_LOGIN_GET_MASTER_DATA								= "1011";

	static public string ERROR_NAME_ENTRY_IS_AVAILABLE_UNIQUE_CODE					= "1012";
	static public string ERROR_NAME_ENTRY_CREATE_UNIQUE_CODE						= "1013";
	static public string ERROR_NAME_ENTRY_SET_USER_NAME								= "1014";
	static public string ERROR_NAME_ENTRY_SET_BATTLE_SAFE_CODE						= "1015";
	static public string ERROR_NAME_ENTRY_IS_LOGIN									= "1016";
	static public string ERROR_NAME_ENTRY_IS_AVAILABLE_UNIQUE_CODE_2				= "1017";
	static public string ERROR_NAME_ENTRY_SET_USER_NAME_2							= "1018";

	static public string ERROR_RESULT_SET_USER_RANK									= "1019";
	static public string ERROR_RESULT_SET_BATTLE_SAFE_CODE							= "1020";
	static public string ERROR_RESULT_SET_USER_DATA_KPI								= "1021";
	static public string ERROR_RESULT_GET_USER_DATA									= "1022";

	static public string ERROR_PHOTON_CONNECT										= "1023";

    /// <summary>
    /// Holds the scene name between the start of the fade-out and its completion callback; a
    /// non-null value means a load is pending.
    /// </summary>
    public class RequestNextScene {  public string _nextScene;  };

    private FadeSystem          _fadeScript         = null;
    private RequestNextScene    _requestNext        = null;
    /// <summary>
    /// Once true, requestNextScene ignores every request until RequestLock is set back to false.
    /// </summary>
    private bool                _requestLock        = false;

	private FadeSystem		_fadeInternal		= null;
	/// <summary>
	/// Set when the in-scene fade-out finishes; callers poll it through isExecScene.
	/// </summary>
	private bool			_execScene			= false;



	void Awake() {
		initialize ();
		DontDestroyOnLoad (this);
	}

	void Start() {

	}



	public void resetFadeInternal()
	{
		// Drops the reference without destroying the fade object.
		_fadeInternal	= null;
		_execScene		= false;
	}
		
	public void fadeInReq()
	{
		// Needs the overlay from fadeInternal to still exist; with _fadeInternal null this line
		// throws.
		Destroy( _fadeInternal.gameObject );
		_fadeInternal = null;
		fadeInInternal();
	}
	public void fadeInternal()
    {
		_execScene	= false;
		fadeOutInternal();
	}

	public bool isExecScene()
	{
		return _execScene;
	}

	private void		fadeInInternal()
	{
		_fadeInternal = FadeSystem.Instantiate();
		// Fades in over 0.5 seconds and destroys its own overlay when done.
		_fadeInternal.FadeIn(
			0.5f,
			new System.Action(() =>
				{
					Destroy( _fadeInternal.gameObject );
					_fadeInternal = null;
				}
			)
		);
	}

		private void		fadeOutInternal()
    {
		_fadeInternal = FadeSystem.Instantiate();		
		_fadeInternal.FadeOut(
			0.3f, 
			new System.Action(() =>
				{
					// The dark overlay stays on screen after this; fadeInReq removes it.
					_execScene = true;
				}
			)
		);
	}

	private void        fadeIn()
    {		
        _fadeScript = FadeSystem.Instantiate();
		_fadeScript.FadeIn(
			0.5f,
			new System.Action(() => 
				{
					// A request still pending when a fade-in ends is only logged, and the overlay
					// is left in place.
					if (_requestNext != null)
					{
						Debug.Log("Error Scene");
                    }
					else
					{
                        Destroy( _fadeScript.gameObject );
                        _fadeScript = null;
                    }

                }
			)
		);
		// Kept across loads so that an overlay started right after LoadScene is not destroyed
		// along with the old scene.
		DontDestroyOnLoad(_fadeScript.gameObject);
	}

    private void        fadeOut()
    {
        _fadeScript = FadeSystem.Instantiate();
		_fadeScript.FadeOut(
			0.3f, 
			new System.Action(() =>
				{
					if (_requestNext != null)
					{
                        // Load, drop the dark overlay and start the fade-in within one callback;
                        // the fade-in's own callback then sees _requestNext already null and
                        // destroys its overlay.
                        SceneManager.LoadScene(_requestNext._nextScene);
                        Destroy( _fadeScript.gameObject );
                        _fadeScript = null;
                        fadeIn();
                        _requestNext = null;
					}
					else
					{
						Debug.Log("Error Scene");
					}
				}
			)
		);
		DontDestroyOnLoad(_fadeScript.gameObject);
	}

    public bool RequestLock {get {return _requestLock;} set {_requestLock = value;}}

	public void         requestNextScene(string next, bool notOut = false)
    {
		Debug.Log("RequestScene:" + next);
        bool doNext = true;

        if (RequestLock == true){ doNext = false; }

        if (doNext == true)
        {
            Debug.Log("NextScene:" + next);
            // An earlier fade still on screen is destroyed before the new one starts.
            if (_fadeScript != null)
            {
                Destroy(_fadeScript.gameObject);
                _fadeScript = null;
            }

            if (notOut == false) {
                fadeOut();
                // Assigned after fadeOut starts; the completion callback reads it when it fires,
                // so the fade must end later than this line.
                _requestNext = new RequestNextScene();
                _requestNext._nextScene = next;
            }
			else
			{
                //--ロード
                SceneManager.LoadScene ( next ) ;

                fadeIn() ;
			}
        }

        //--エラー手配はもう無いよ!
        if (next == "ErrorWindow")
        {
            // The lock is set after the request is handled, so the error scene itself still loads.
            RequestLock = true;
        }
    }
    
	public void errorScene( string strError )
	{
		// Debug builds skip the whole error path and stay in the current scene.
		if( cDefine.Debug == true )
		{
			return;
		}

		NetworkLogSystem.ErrorApplication( strError );

		//-- コルーチンかなんかで回ってるかもしれないので止める
		this.StopAllCoroutines();

		PhotonNetwork.LeaveRoom ( true );

		SystemSetting.Instance.bYesNoWindow = false;
		SystemSetting.Instance.strErrorTitle = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorConnect);
		// The code goes on its own line at the end, such as Code：1023 for ERROR_PHOTON_CONNECT.
		SystemSetting.Instance.strErrorMessage = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorConnectMsg) + "\r\nCode：" + strError;
		requestNextScene("ErrorWindow");

    }
}
