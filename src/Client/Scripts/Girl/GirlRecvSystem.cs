/*
 * Keeps four receive slots, one per sender player index. Each Update multiplies them all into
 * m_NetworkParam, clears every slot, then clamps the result.
 */
using UnityEngine;
using System.Collections.Generic;

public class GirlRecvSystem {

	private List<GirlRecvData> m_listRecvData;
	public GirlNetworkParam m_NetworkParam;

	public GirlRecvSystem (){
		m_listRecvData = new List<GirlRecvData>();
		for (int i = 0; i < 4; i++) {
			GirlRecvData girlRecvData = new GirlRecvData();
			girlRecvData.reset();
			m_listRecvData.Add( girlRecvData );
		}
	}
	
	// プレイヤーインデックスを取得
	public GirlRecvData getRecvData( int nPlayerIndex ){
		// Player indices are 1-based: index 1 maps to slot 0 and index 4 to slot 3.
		return m_listRecvData[nPlayerIndex-1];
	}
	
	// 更新
	public void Update( GirlObject girlObject ){
		m_NetworkParam.reset(true);
		foreach( GirlRecvData recvData in m_listRecvData ){
			var gnp = recvData.getNetworkParam();
			m_NetworkParam = m_NetworkParam.mul( gnp );
			recvData.reset();
		}
		
		// 受信パラメータのクランプ
		m_NetworkParam.clampRate();
	}
}
