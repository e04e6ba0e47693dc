/*
 * View for the options screen: it clones the option prefab, wires the back and save buttons, and
 * exposes the entered name, the help bar, the save-button enable state and the language dropdown
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class OptionBridge : MonoBehaviour
{
	[SerializeField]
	private Button _btnBack;
	[SerializeField]
	private Button _btnSave;
	[SerializeField]
	private Text _txtHelpBar;
	[SerializeField]
	private Text _txtName;
	[SerializeField]
	private Dropdown _dropLanguage;
	
	public static OptionBridge Instantiate()
	{
		var prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceOptionCredit.prefabOption;
		var go = Instantiate(prefab);

		return go.GetComponent<OptionBridge>();
	}
	
	public void setBackButton(UnityAction call) {
		_btnBack.onClick.AddListener(call);
	}

	public void setSaveButton(UnityAction call) {
		_btnSave.onClick.AddListener(call);	
	}
	
	public string getName() {
		return _txtName.text;
	}
	
	public void hideBackButton() {
		_btnBack.gameObject.SetActive(false);
	}
	
	public void showBackButton() {
		_btnBack.gameObject.SetActive(true);
	}
	
	public void SetEnableSave(bool flg) {
		_btnSave.interactable = flg;
	}
	
	public void SetHelpBar(string help) {
		_txtHelpBar.text = help;
	}
	
	/// <summary>
	/// Returns -1 when no dropdown is assigned; otherwise returns the selected option index.
	/// </summary>
	public int getLangValue() {
		if (_dropLanguage) {
			return _dropLanguage.value;
		}
		return -1;
	}
	
	public void setLangValue(int lang) {
		if (_dropLanguage) {
			// Setting Dropdown.value to a different option also fires the dropdown's
			// onValueChanged listeners.
			_dropLanguage.value = lang;
		}
	}
}
