/*
 * Wraps the room-number entry pad prefab: Instantiate clones it from ResourceManager, and callers
 * then attach click handlers to the ten digit keys, back and enter, and write the entered id and a
 * help message to its two texts. The class keeps no digit buffer of its own, so the handlers must
 * build the room id from key presses and echo it through setRoomId.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RoomNumberEnterBridge : MonoBehaviour
{
	[SerializeField]
	private Button _btn0 = null;
	[SerializeField]
	private Button _btn1 = null;
	[SerializeField]
	private Button _btn2 = null;
	[SerializeField]
	private Button _btn3 = null;
	[SerializeField]
	private Button _btn4 = null;
	[SerializeField]
	private Button _btn5 = null;
	[SerializeField]
	private Button _btn6 = null;
	[SerializeField]
	private Button _btn7 = null;
	[SerializeField]
	private Button _btn8 = null;
	[SerializeField]
	private Button _btn9 = null;
	[SerializeField]
	private Button _btnBack = null;
	[SerializeField]
	private Button _btnEnter = null;
	[SerializeField]
	private Text _txtRoomId = null;
	[SerializeField]
	private Text _txtHelpText = null;

	public static RoomNumberEnterBridge Instantiate()
	{
		GameObject prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceRoomMatch.prefabNumberEnter;
		GameObject go = Instantiate(prefab) as GameObject;

		return go.GetComponent<RoomNumberEnterBridge>();
	}

	//-------------------------------
	public void setBtn0(UnityAction call)
	{
		// Every setBtn method adds a listener rather than replacing one, so wiring the pad twice
		// doubles each key's handler.
		_btn0.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtn1(UnityAction call)
	{
		_btn1.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtn2(UnityAction call)
	{
		_btn2.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtn3(UnityAction call)
	{
		_btn3.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtn4(UnityAction call)
	{
		_btn4.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtn5(UnityAction call)
	{
		_btn5.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtn6(UnityAction call)
	{
		_btn6.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtn7(UnityAction call)
	{
		_btn7.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtn8(UnityAction call)
	{
		_btn8.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtn9(UnityAction call)
	{
		_btn9.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtnBack(UnityAction call)
	{
		// Back and enter follow the same stacking rule as the digit keys.
		_btnBack.onClick.AddListener(call);
	}

	//-------------------------------
	public void setBtnEnter(UnityAction call)
	{
		_btnEnter.onClick.AddListener(call);
	}

	//-------------------------------
	public void setRoomId(string text)
	{
		// Replaces the displayed text wholesale; to show appended digits, pass the full string
		// each time.
		_txtRoomId.text = text;
	}

	//-------------------------------
	public void setHelpText(string text)
	{
		_txtHelpText.text = text;
	}
}
