/*
 * Start reads the version from the parameter data's XML reader and appends it to the sequence name
 * of this card test scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FennefenChallenge2019.Systems;
using FennefenChallenge2019.Systems.Resource;
using FennefenChallenge2019.Utility;
using FennefenChallenge2019.Utility.AssetBundle;
using FennefenChallenge2019.Utility.XML;

public class seqDevTestCard : cSequence
{
    // Use this for initialization
    void Start()
    {
        m_strSeqName = "DevTestCard:ver " + ResourceManager.Instance.ResourceLoadParameterData.XmlReader.getVersion();
    }
}
