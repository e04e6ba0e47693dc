/*
 * Holds sixteen named strings parsed from one section of a server response. load splits its input
 * on '|' and passes each piece, by fixed position, to value, which keeps the part after the first
 * ';'. The read-only properties then expose the stored strings. The order of assignments in load
 * is the wire order, so reordering them changes which field receives which piece.
 */
using System;

public class AssetBundleAddress{

	private string _CommonSystem;
	private string _BattleUI;
	private string _Result;
	private string _CardViewPrefab;
	private string _SePack;
	private string _Bgm;
	private string _Param;
	private string _CommonUI;
	private string _RoomMatch;
	private string _CharacterWelt;
	private string _CharacterReina;
	private string _CharacterNagisa;
	private string _CharacterRisa;

	private string _OptionCreditUI;
	private string _MatchManualUI;
	private string _Title;

	public string CommonSystem		{get{return _CommonSystem;}}
	public string BattleUI			{get{return _BattleUI;}}
	public string Result			{get{return _Result;}}
	public string CardViewPrefab	{get{return _CardViewPrefab;}}
	public string SePack			{get{return _SePack;}}
	public string Bgm				{get{return _Bgm;}}
	public string Param				{get{return _Param;}}
	public string CommonUI			{get{return _CommonUI;}}
	public string RoomMatch			{get{return _RoomMatch;}}
	public string CharacterWelt		{get{return _CharacterWelt;}}
	public string CharacterReina	{get{return _CharacterReina;}}
	public string CharacterNagisa	{get{return _CharacterNagisa;}}
	public string CharacterRisa		{get{return _CharacterRisa;}}
	public string OptionCreditUI	{get{return _OptionCreditUI;}}
	public string MatchManualUI		{get{return _MatchManualUI;}}
	public string Title				{get{return _Title;}}

	/// <summary>
	/// Takes a "key;value" piece and returns the value: "Bgm;abc" gives "abc". A piece with no ';'
	/// yields the literal string "NULL", not null. Anything after a second ';' is dropped.
	/// </summary>
	private string value(string input){
		string[] arrayinfo = input.Split(';');
		if (arrayinfo.Length > 1) {
			UnityEngine.Debug.Log(arrayinfo[0] + " = " + arrayinfo[1]);
			return arrayinfo[1];
		}
		UnityEngine.Debug.Log("Value=NULL");
		return "NULL";
	}
	/// <summary>
	/// Expects at least sixteen '|'-separated pieces; fewer throws IndexOutOfRangeException, while
	/// extra pieces are ignored.
	/// </summary>
	public void load(string input){
		string[] arrayLogin = input.Split('|');
		_CommonSystem	= value(arrayLogin[0]);
		_BattleUI		= value(arrayLogin[1]);
		_Result			= value(arrayLogin[2]);
		_CardViewPrefab	= value(arrayLogin[3]);
		_SePack			= value(arrayLogin[4]);
		_Bgm			= value(arrayLogin[5]);
		_Param			= value(arrayLogin[6]);
		_CommonUI		= value(arrayLogin[7]);
		_RoomMatch		= value(arrayLogin[8]);
		_CharacterWelt	= value(arrayLogin[9]);
		_CharacterReina	= value(arrayLogin[10]);
		_CharacterNagisa= value(arrayLogin[11]);
		_CharacterRisa	= value(arrayLogin[12]);
		_OptionCreditUI	= value(arrayLogin[13]);
		_MatchManualUI	= value(arrayLogin[14]);
		_Title			= value(arrayLogin[15]);
	}
};
