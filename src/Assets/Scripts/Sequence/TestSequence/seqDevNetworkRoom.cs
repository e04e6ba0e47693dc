/*
 * Only sets the sequence name and passes OnGUI on to the base class; it adds no behaviour of its
 * own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using SocketIO;
using Newtonsoft.Json;
using FennefenChallenge2019.Systems.Battle;
using FennefenChallenge2019.Utility;

public class seqDevNetworkRoom : cSequence
{
    // Use this for initialization
    void Start()
    {
        m_strSeqName = "DevNetworkRoom";
    }
    public void OnGUI()
    {
        base.OnGUI();
    }
}
