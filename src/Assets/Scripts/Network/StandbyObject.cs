/*
 * Counts standby signals: RequestStandbyObject sends a buffered RPC to all clients, each of which
 * increments its own counter, so players who join later also receive earlier signals.
 */
using UnityEngine;
using Utility;

public class StandbyObject : Utility.Behaviour 
{
	private int _standbyObjects;
	
	void Start () 
	{
	}
	
	[PunRPC]
	public void rpcStandbyObject()
	{
		_standbyObjects++;
	}
	public void RequestStandbyObject()
	{
		CallRPC("rpcStandbyObject", PhotonTargets.AllBuffered);
	}
	public int GetStandbyObjectCount()
	{
		return _standbyObjects;
	}
}
