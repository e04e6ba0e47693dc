/*
 * View for the credits screen: it clones the credit prefab from the sequence resource data, lets
 * callers attach back-button handlers, and exposes the staff text for the caller to fill.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CreditBridge : MonoBehaviour
{
	[SerializeField]
	private Button _btnBack;
	[SerializeField]
	private Text _txtStaff;
	
	public static CreditBridge Instantiate()
	{
		var prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceOptionCredit.prefabCredit;
		var go = Instantiate(prefab);

		return go.GetComponent<CreditBridge>();
	}
	
	public void setBackButton(UnityAction call) {
		_btnBack.onClick.AddListener(call);
	}

	public Text TxtStaff
	{
		get { return _txtStaff; }
	}
	
	public void Update(){
	
	}
}
