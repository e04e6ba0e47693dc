/*
 * Networked port that carries one sender's parameter block to one target player. The owner edits
 * m_NetworkParamRequest, and requestFix copies it into m_NetworkParam. Photon serialization sends
 * that block along with the two indices, and receivers read them back in the same order. Once
 * standby is set, each frame Update multiplies the block into the matching receive slot of the
 * local player girl and of any owned enemy girl whose index equals the target.
 */
using UnityEngine;

public class GirlPort : Utility.Behaviour {

	private int m_nTargetPlayerIndex = 0;
	private int m_nSendPlayerIndex = 0;
	public GirlNetworkParam m_NetworkParamRequest;
	private GirlNetworkParam m_NetworkParam;
	private bool m_bStandby = false;

	private void Awake(){
		m_bStandby = false;
	}

	public void initialize( int targetPlayerIndex, int sendPlayerIndex ){
		m_nTargetPlayerIndex = targetPlayerIndex;
		m_nSendPlayerIndex = sendPlayerIndex;
	}
	
	// パラメータの初期化
	public void resetParameter(){
		m_NetworkParamRequest.reset( false );
	}
	
	// パラメータを確定
	public void requestFix(){
		// Until this runs, edits to the request are not what Update delivers or serialization
		// sends.
		m_NetworkParam = m_NetworkParamRequest;
	}
	
	void Start () {
		//これはMine側のみ実行したいので、ここで先に実行させておこう
		if (IsMine) {
			m_bStandby = true;
		}
	}
	
	void Update () {
		if (m_bStandby) {
			if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl != null) {
				if( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() == m_nTargetPlayerIndex ){
					GirlRecvData recvData = SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getRecvSystem().getRecvData( m_nSendPlayerIndex );
					recvData.setNetworkParam( m_NetworkParam, m_nSendPlayerIndex );
				}
			}
			foreach (GirlObject enemy in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl) {
				if( enemy.isMine() && enemy.getPlayerIndex() == m_nTargetPlayerIndex ){
					GirlRecvData recvData = enemy.getRecvSystem().getRecvData( m_nSendPlayerIndex );
					recvData.setNetworkParam( m_NetworkParam, m_nSendPlayerIndex );
				}	
			}
		}
	}
	
	void OnPhotonPlayerDisconnected( PhotonPlayer player){
		if (!SingletonMonoBehaviour<GlobalSpace>.Instance.m_GameEngine.isStartGame()) {
			return;
		}
		// Only the port owned by the leaving player is cleared, and only once the game has
		// started.
		if(photonView.ownerId == player.ID){
			m_NetworkParam.reset( false);
			m_NetworkParamRequest.reset( false);
		}
	}

	void OnPhotonSerializeView( PhotonStream stream, PhotonMessageInfo info ) {
		// Receiving serialized data also arms Update on copies that are not owned here.
		m_bStandby = true;
		if( stream.isWriting == true ){
			// Writes and reads must keep this order: target index, sender index, then the
			// parameter block.
			stream.SendNext( m_nTargetPlayerIndex );
			stream.SendNext( m_nSendPlayerIndex );
			m_NetworkParam.send( stream, info);
		}else{
			m_nTargetPlayerIndex = (int)stream.ReceiveNext();
			m_nSendPlayerIndex = (int)stream.ReceiveNext();
			m_NetworkParam.recv( stream, info);
		}
	}
}
