using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class seqCregit : cSequence
{
	// クレジット画面
	public seqCregit() { }

	private CreditBridge _creditBridge;
	// Use this for initialization
	void Start()
	{
		m_strSeqName = "Credit";
		_creditBridge = CreditBridge.Instantiate();
		// Back plays the decide sound, then requests the Title scene.
		_creditBridge.setBackButton(BtnBack);
	}

	public void BtnBack()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.createDecide();
		SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("Title", false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
