/*
 * Accumulates one sender's incoming parameters by multiplying each delivered block into m_Param
 * until reset.
 */
using UnityEngine;

public class GirlRecvData {
	
	private GirlNetworkParam m_Param;

	public GirlRecvData(){
	}
	
	public void setNetworkParam( GirlNetworkParam param, int debug ){
		m_Param = m_Param.mul( param );
	}
	
	public GirlNetworkParam getNetworkParam(){
		return m_Param;
	}
	
	public void reset(){
		m_Param.reset( false );
	}
}
