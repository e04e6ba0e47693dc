/*
 * Creates four port objects from a prefab, one for each target player index 1 to 4, all tagged
 * with this system's sender index. Reset and fix calls go out to every port.
 */
using UnityEngine;
using System.Collections.Generic;

public class GirlSendSystem {

	private List<GirlPort> m_listPort;
	
	public GirlSendSystem( int sendPlayerIndex ){
		m_listPort = new List<GirlPort>();
		m_listPort.Clear();
		for( int i=0; i < 4; i++ ){
			GameObject obj = Utility.Instantiate.Create( "Prefab/Game/GirlPortPrefab");
			GirlPort port = obj.GetComponent<GirlPort>();
			port.initialize( i+1, sendPlayerIndex );
			m_listPort.Add( port );
		}
	}
	
	// プレイヤーインデックスを取得
	public GirlPort getSendPort( int nPlayerIndex ){
		// Also 1-based, so target index 2 returns the second port.
		return m_listPort[nPlayerIndex-1];
	}
	
	// パラメータの初期化
	public void resetParameter(){
		foreach (GirlPort port in m_listPort) {
			port.resetParameter();
		}
	}
	
	// パラメータを確定
	public void requestFix(){
		foreach (GirlPort port in m_listPort) {
			port.requestFix();
		}
	}
}
