/*
 * Loads the resource groups used outside battle: result, room match, title, option credit and
 * manual. LoadLocalSequenceData loads them synchronously. LoadSequenceData creates them first,
 * then waits for Caching.ready before loading. Both paths set the finish flag only after all five
 * groups have loaded. Unload nulls every group and clears the flag.
 */
using UnityEngine;
using System.Collections;
public class ResourceLoadSequenceData : ResourceLoadDataCustom {
	private int version;
	
	private ResourceResult _resResult;
	private ResourceRoomMatch _resRoomMatch;
	private ResourceTitle _resTitle;
	private ResourceOptionCredit _resOptionCredit;
	private ResourceManual _resManual;

	public void Unload()
	{
		_resResult = null;
		_resRoomMatch = null;
		_resTitle =null;
		_resOptionCredit = null;
		_resManual = null;
		setLoadFinish = false;
	}

	public void LoadLocalSequenceData()
	{
		_resResult = new ResourceResult();
		_resRoomMatch = new ResourceRoomMatch();
		_resTitle = new ResourceTitle();
		_resOptionCredit = new ResourceOptionCredit();
		_resManual = new ResourceManual();
		
		_resResult.load();
		_resRoomMatch.load();
		_resTitle.load();
		_resOptionCredit.load();
		_resManual.load();
		
		setLoadFinish = true;
	}
	
	public IEnumerator LoadSequenceData()
	{
		_resResult = new ResourceResult();
		_resRoomMatch = new ResourceRoomMatch();
		_resTitle = new ResourceTitle();
		_resOptionCredit = new ResourceOptionCredit();
		_resManual = new ResourceManual();
		
		// Unlike the game data loader, nothing loads before this wait; the five objects are only
		// constructed.
		while(!Caching.ready)
		{
			yield return null;
		}
		
		_resResult.load();
		_resRoomMatch.load();
		_resTitle.load();
		_resOptionCredit.load();
		_resManual.load();
		
		setLoadFinish = true;
		
		yield return null;
	}
	
	/// <summary>
	/// Returns null before a load and after Unload, like the other getters.
	/// </summary>
	public ResourceResult ResouceResult
	{
		get { return _resResult; }
	}
	public ResourceRoomMatch ResourceRoomMatch
	{
		get { return _resRoomMatch; }
	}
	public ResourceTitle ResourceTitle
	{
		get { return _resTitle; }
	}
	public ResourceOptionCredit ResourceOptionCredit
	{
		get { return _resOptionCredit; }
	}
	public ResourceManual ResourceManual
	{
		get { return _resManual; }
	}
}
