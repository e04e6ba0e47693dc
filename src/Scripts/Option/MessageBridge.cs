/*
 * Message dialog cloned from a Resources prefab. The requested type switches on either OK alone or
 * Yes and No, and callers then attach click handlers and set the title and message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MessageBridge : MonoBehaviour
{
	[SerializeField]
	private Button _btnOk;
	[SerializeField]
	private Button _btnYes;
	[SerializeField]
	private Button _btnNo;
	
	[SerializeField]
	private Text _txtTitle;
	[SerializeField]
	private Text _txtMessage;
	
	public enum eMsgType{
		kTypeOk = 0,
		kTypeYesNo = 1,
	}
	
	public static MessageBridge Instantiate(eMsgType type)
	{
		var prefab = Resources.Load<GameObject>("Prefab/MessageDialog");
		var go = Instantiate(prefab);
		var obj = go.GetComponent<MessageBridge>();
		
		// Buttons are only switched on here; any button not named for the type keeps whatever
		// active state the prefab gives it.
		switch (type){
		case eMsgType.kTypeOk:
			obj._btnOk.gameObject.SetActive(true);
			break;
		case eMsgType.kTypeYesNo:
			obj._btnYes.gameObject.SetActive(true);
			obj._btnNo.gameObject.SetActive(true);
			break;
		}
		
		return obj;
	}
	
	public void setOkButton(UnityAction call) {
		_btnOk.onClick.AddListener(call);
	}
	
	public void setYesButton(UnityAction call) {
		_btnYes.onClick.AddListener(call);
	}
	
	public void setNoButton(UnityAction call) {
		_btnNo.onClick.AddListener(call);
	}
	
	public void setTitle(string title){
		_txtTitle.text = title;
	}
	
	public void setMessage(string msg){
		_txtMessage.text = msg;
	}
}
