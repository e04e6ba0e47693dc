/*
 * Shows text in an assigned Text component and can destroy its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class NetworkRoom : MonoBehaviour {

    public Text m_textView;
    private void Start() {

    }

    public void setText(string text) {
        m_textView.text = text;
    }

    public void delete() {
        Destroy(gameObject);
    }
}
