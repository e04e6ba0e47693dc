/*
 * Exposes the room lobby prefab: four player slots, each a name text and a panel image addressed
 * by a 1-based index, plus the room id, help text, and start and tweet buttons. Callers clone it
 * with Instantiate, register button handlers, then set names, colours and button states through
 * the setters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RoomLobbyBridge : MonoBehaviour
{
	[SerializeField]
	private Text _txtPlayer1 = null;
	[SerializeField]
	private Text _txtPlayer2 = null;
	[SerializeField]
	private Text _txtPlayer3 = null;
	[SerializeField]
	private Text _txtPlayer4 = null;
	[SerializeField]
	private Text _txtRoomId = null;
	[SerializeField]
	private Button _btnStart = null;
	[SerializeField]
	private Button _btnTweet = null;
	[SerializeField]
	private Text _textHelp = null;

	[SerializeField]
	private Image _imgPanelPlayer1 = null;
	[SerializeField]
	private Image _imgPanelPlayer2 = null;
	[SerializeField]
	private Image _imgPanelPlayer3 = null;
	[SerializeField]
	private Image _imgPanelPlayer4 = null;


	public static RoomLobbyBridge Instantiate()
	{
		GameObject prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceRoomMatch.prefabLobby;
		GameObject go = Instantiate(prefab) as GameObject;

		return go.GetComponent<RoomLobbyBridge>();
	}

	//-------------------------------
	public void setPlayerName(int index, string name)
	{
		// Index runs from 1 to 4; any other value, including 0, only logs an error and leaves
		// every slot unchanged.
		switch (index)
		{
			case 1:
				_txtPlayer1.text = name;
				break;
			case 2:
				_txtPlayer2.text = name;
				break;
			case 3:
				_txtPlayer3.text = name;
				break;
			case 4:
				_txtPlayer4.text = name;
				break;
			default:
				Debug.Log("Error setPlayerName");
				break;
		}
	}

	//-------------------------------
	public void setPlayerNameEnable(int index, bool enable)
	{
		Color c = new Color();

		// 有効な場合は黒、無効な場合はグレー
		c.r = c.g = c.b = 0f;
		// Alpha must be set explicitly because new Color() starts fully transparent.
		c.a = 1f;
		if (!enable)
		{
			c.r = c.g = c.b = 0.5f;
		}
		switch (index)
		{
			case 1:
				_txtPlayer1.color = c;
				break;
			case 2:
				_txtPlayer2.color = c;
				break;
			case 3:
				_txtPlayer3.color = c;
				break;
			case 4:
				_txtPlayer4.color = c;
				break;
			default:
				Debug.Log("Error setPlayerNameEnable");
				break;
		}
	}

	//-------------------------------
	public void setPlayerPanelStandby(int index, bool standby)
	{
		Color c = new Color();

		c.r = c.g = c.b = 1f;
		c.a = 1f;

		// Standby slots turn opaque pure green; the others get opaque white, which leaves the
		// panel image's own colours untinted.
		if (standby)
		{
			c.r = c.b = 0f;
			c.g = 1f;

		}
		switch (index)
		{
			case 1:
				_imgPanelPlayer1.color = c;
				break;
			case 2:
				_imgPanelPlayer2.color = c;
				break;
			case 3:
				_imgPanelPlayer3.color = c;
				break;
			case 4:
				_imgPanelPlayer4.color = c;
				break;
			default:
				Debug.Log("Error setPlayerPanelStandby");
				break;
		}
	}

	//-------------------------------
	public void setRoomId(string room)
	{
		_txtRoomId.text = room;
	}
	//-------------------------------
	public void setHelpText(string text)
	{
		_textHelp.text = text;
	}

	//-------------------------------
	public void setStartButton(UnityAction call)
	{
		// Handlers accumulate, so registering twice runs the handler twice per click.
		_btnStart.onClick.AddListener(call);
	}

	//-------------------------------
	public void setStartButtonEnable(bool enable)
	{
		// Disabling keeps the button visible but unclickable, unlike setDisableTweetButton, which
		// hides the tweet button entirely.
		_btnStart.interactable = enable;
	}

	//-------------------------------
	public void setTweetButton(UnityAction call)
	{
		_btnTweet.onClick.AddListener(call);
	}

	//-------------------------------
	public void setTweetButtonEnable(bool enable)
	{
		_btnTweet.interactable = enable;
	}

	//-------------------------------
	public void setDisableTweetButton()
	{
		// Deactivates the whole object; nothing in this class reactivates it.
		_btnTweet.gameObject.SetActive(false);
	}
}
