/*
 * Labels the sequence with the parameter data version and copies SystemSetting's bForceComMatch
 * into the serialized lobby's ForceComMatch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FennefenChallenge2019.Systems;
using FennefenChallenge2019.Systems.Battle;
using FennefenChallenge2019.Utility;
using FennefenChallenge2019.Utility.AssetBundle;
using FennefenChallenge2019.Utility.XML;

public class seqDevTestGame : cSequence
{
    /// <summary>
    /// Must be assigned in the inspector, because Start dereferences it without a check.
    /// </summary>
    [SerializeField]
    private LobbyTestGame _lobby;

    // Use this for initialization
    void Start()
    {
        m_strSeqName = "DevTestGame:ver " + ResourceManager.Instance.ResourceLoadParameterData.XmlReader.getVersion();

        _lobby.ForceComMatch = SystemSetting.Instance.bForceComMatch;
    }
}
