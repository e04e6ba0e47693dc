/*
 * Shares a screenshot together with a localized message through SocialConnector. SetResult or
 * SetLobby picks the message; Tweet plays a sound and starts the Share coroutine. Share deletes
 * the previous image, waits until the file is gone, captures a new screenshot, and waits until the
 * file exists. It then sets the text on Android or iPhone, waits one second and opens the share
 * dialog.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using SocialConnector;

public class TwitterConnector : MonoBehaviour
{

	private string text;
	private string URL;
	/// <summary>
	/// On mobile, CaptureScreenshot with a relative name writes into persistentDataPath, which is
	/// where this path points.
	/// </summary>
	private string imagePath { get { return Application.persistentDataPath + "/image.png"; } }

	private string _msg;

    void Start()
    {

    }

    void Update()
    {

    }

    public void _share()
	{
		StartCoroutine(Share());
		Debug.Log("Tweet");
	}

	static void scanFile(string path, string mimeType)
	{
		
		if (Application.platform != RuntimePlatform.Android)
			return;
	}

	public IEnumerator Share()
	{
		// 前回の画像を削除
		if(File.Exists(imagePath)){
			File.Delete(imagePath);
			while(File.Exists(imagePath)){
				yield return null;
			}
		}
		
		ScreenCapture.CaptureScreenshot("image.png");
		
		// 1フレームの間スクリーンショットが保存されるのを待つ
		yield return new WaitForEndOfFrame();
		
		while(!File.Exists(imagePath)){
			yield return null;
		}
		// On other platforms, text and URL keep the values from an earlier share, or null before
		// the first one.
		if (UnityEngine.Application.platform == RuntimePlatform.Android) {
			text = _msg;
			URL = "";
		} else
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) {
			text = _msg;
			URL = "";
		}
		yield return new WaitForSeconds(1.0f);
		SocialConnector.SocialConnector.Share(text,URL,imagePath);

	}

	public void Tweet(){
		SingletonMonoBehaviour<SoundManager>.Instance.createDecide();
		_share();
	}

	public void SetResult(){
		_msg = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.TwitterResultMobile);
	}

	public void SetLobby(){
		_msg = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.TwitterRoomMobile);
	}
}
