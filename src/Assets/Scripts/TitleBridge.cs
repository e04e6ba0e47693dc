/*
 * Spawns the title-screen prefab named in the resource sequence data and exposes its text labels
 * and buttons. Callers fill in the labels and attach click handlers without holding the UI
 * references themselves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TitleBridge : MonoBehaviour
{
	[SerializeField]
	private Text _txtName;
	[SerializeField]
	private Text _txtOpenId;
	[SerializeField]
	private Text _txtBuild;
	[SerializeField]
	private Text _txtScore;
	[SerializeField]
	private Text _txtVersion;

	[SerializeField]
	private Button _btnWorld;
	[SerializeField]
	private Button _btnRoom;
	[SerializeField]
	private Button _btnOption;
	[SerializeField]
	private Button _btnManual;
	[SerializeField]
	private Button _btnClearCache;
	[SerializeField]
	private Button _btnCredit;
	[SerializeField]
	private Button _btnRanking;

	/// <summary>
	/// Returns null if the prefab root lacks a TitleBridge component.
	/// </summary>
	public static TitleBridge Instantiate()
	{
		var prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceTitle.prefabTitle;
		var go = Instantiate(prefab);

		return go.GetComponent<TitleBridge>();
	}

	public void setNameText(string name) {
		_txtName.text = name;
	}

	public void setOpenIdText(string openId) {
		_txtOpenId.text = openId;
	}

	public void setBuild(string build) {
		_txtBuild.text = build;
	}

	public void setScore(string score) {
		_txtScore.text = score;
	}

	public void setVersion(string version) {
		_txtVersion.text = version;
	}

	/// <summary>
	/// AddListener stacks: calling any of these button setters twice runs both handlers on each
	/// click, and nothing here removes them.
	/// </summary>
	public void setWorldButton(UnityAction call) {
		_btnWorld.onClick.AddListener(call);
	}

	public void setRoomButton(UnityAction call) {
		_btnRoom.onClick.AddListener(call);
	}

	public void setOptionButton(UnityAction call) {
		_btnOption.onClick.AddListener(call);
	}

	public void setManualButton(UnityAction call) {
		_btnManual.onClick.AddListener(call);
	}

	public void setClearCacheButton(UnityAction call) {
		_btnClearCache.onClick.AddListener(call);
	}

	public void setCreditButton(UnityAction call) {
		_btnCredit.onClick.AddListener(call);
	}

	public void setRankingButton(UnityAction call) {
		_btnRanking.onClick.AddListener(call);
	}
}
