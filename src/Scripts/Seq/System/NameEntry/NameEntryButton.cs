/*
 * Holds a button's input text, its view text and its owning name-entry sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameEntryButton : MonoBehaviour
{
	public Text m_textInput;

	public Text m_textView;

	public seqNameEntry m_NameEntry;
}
