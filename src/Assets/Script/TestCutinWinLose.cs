/*
 * Holds two UI texts for the win/lose cut-in and assigns each text only when the new string
 * differs from the current one.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestCutinWinLose : MonoBehaviour
{
    public Text m_Text;
    public Text m_PlayerName;

    public void setWinLose(string win)
    {
        if (m_Text.text != win)
        {
            m_Text.text = win;
        }
    }

    public void setPlayerName(string name)
    {
        if (m_PlayerName.text != name)
        {
            m_PlayerName.text = name;
        }
    }
}
