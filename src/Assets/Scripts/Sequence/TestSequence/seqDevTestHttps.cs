/*
 * A debug screen that shows the last HTTPS response as a label, fetches a new one when Connect is
 * pressed, and returns to DevelopTest on Back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FennefenChallenge2019.Systems;
using FennefenChallenge2019.Systems.Battle;
using FennefenChallenge2019.Utility;


public class seqDevTestHttps : cSequence
{

    private HttpsServerConnect m_Https;

    private string m_strHttpsLog;

    // Use this for initialization
    void Start()
    {
        m_Https = new HttpsServerConnect();
        m_strSeqName = "DevTestHttps";
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnGUI()
    {
        base.OnGUI();

        GUILayout.Label(m_strHttpsLog);
        if (GUILayout.Button("Connect"))
        {
            //サーバとhttps通信
            m_strHttpsLog = m_Https.getResponse("https://session-server.example/TestSessionId/SessionId");
        }

        if (GUILayout.Button("Back"))
        {
            SceneManager.LoadScene("DevelopTest");
        }
    }
}
