/*
 * Writes a fixed completion message into the assigned text when matching succeeds.
 */
using UnityEngine;

public class MatchingView : MonoBehaviour {

	public UnityEngine.UI.Text m_Text;

	// Use this for initialization
	void Start () {
	
	}
	
	public void successMatch(){
			m_Text.text = "マッチングが完了しました。";
	}
}
