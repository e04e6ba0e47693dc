/*
 * RankingBridge clones the ranking prefab and wires handlers to its back and period buttons.
 * RankingData parses ranking text in which records are separated by '\n' and fields by '\r'; each
 * line becomes a RankingRecord holding a name, a rank and a last-form value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class RankingBridge : MonoBehaviour
{
	[SerializeField]
	private GameObject _locate;
	[SerializeField]
	private Button _btnBack;

	[SerializeField]
	private Button _btnTotal;
	[SerializeField]
	private Button _btnMonthly;
	[SerializeField]
	private Button _btnLastMonth;
	
	public static RankingBridge Instantiate()
	{
		var prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceOptionCredit.prefabRanking;
		var go = Instantiate(prefab);
		
		return go.GetComponent<RankingBridge>();
	}
	
	public void OnDestroy(){
		
	}
	
	/// <summary>
	/// Buttons left unassigned are skipped silently; this applies to all four setters.
	/// </summary>
	public void SetBtnBack(UnityAction call){
		if (_btnBack != null) {
			_btnBack.onClick.AddListener(call);
		}
	}

	public void SetBtnTotalRanking(UnityAction call){
		if (_btnTotal != null) {
			_btnTotal.onClick.AddListener(call);
		}
	}

	public void SetBtnMonthlyRanking(UnityAction call){
		if (_btnMonthly != null) {
			_btnMonthly.onClick.AddListener(call);
		}
	}

	public void SetBtnLastMonth(UnityAction call){
		if (_btnLastMonth != null) {
			_btnLastMonth.onClick.AddListener(call);
		}
	}
}

public class RankingData {
	
	private System.Collections.Generic.List<RankingRecord> _listRecords;
	
	public RankingData(string data){
		_listRecords = new System.Collections.Generic.List<RankingRecord>();
		
		string[] split = data.Split(new char[]{'\n'});
		// Skips the final segment: "a\rb\rc\nd\re\rf\n" splits into two records and an empty tail.
		// Text without a trailing newline loses its last record.
		for (int i = 0; i < split.Length - 1; i++) {
			string rankString = split[i];
			RankingRecord rec = new RankingRecord(rankString);
			
			_listRecords.Add(rec);
		}
	}

	public int CountRankingRecord(){
		return _listRecords.Count;
	}

	public RankingRecord GetRecord(int index){
		return _listRecords[index];
	}
}

public class RankingRecord {
	private string _name;
	private string _rank;
	private string _lastForm;

	public RankingRecord(string data){
		var split = data.Split(new char[]{'\r'});

		// With fewer than three fields, all three getters return null; fields beyond the third are
		// ignored.
		if (split.Length >= 3) {
			_name = split[0];
			_rank = split[1];
			_lastForm = split[2];
		}
	}

	public string GetName(){
		return _name;
	}

	public string GetRank(){
		return _rank;
	}

	public string GetLastForm(){
		return _lastForm;
	}
}
