/*
 * Holds the lobby's shared checks: the app-version gate and four checkpoint flags stored as each
 * player's Photon custom properties. A player passes a checkpoint with the matching Set method,
 * which writes "ON" to its own properties. The Is method reports true only once every player in
 * the room shows "ON". Setting one key never clears the others, so AddCustomProperties or
 * ResetStandby must run before the checkpoints are reused.
 */
using UnityEngine;

// ロビー共通 : バージョン確認、プレイヤーのカスタムプロパティ、待ち合わせ（チェックポイント）
// チェックポイントは各プレイヤーのカスタムプロパティ "ON"/"OFF"。ルームの全員が "ON" で成立する
public class LobbyCustom : NetworkSystem
{
	private const string kSTANDBY_ROOM				= "StandbyRoom";
	private const string kSTANDBY_PRE_PRE_BATTLE	= "StandbyPrePreBattle";
	private const string kSTANDBY_PRE_BATTLE		= "StandbyPreBattle";
	private const string kBATTLE_END_RESULT			= "BattleEndResult";

	private const string kON	= "ON";
	private const string kOFF	= "OFF";

	// アプリがサーバーの要求より古ければエラー画面へ
	public void checkVersion()
	{
		// Passes when the server's version is equal to or lower than the app's; only a strictly
		// higher server version leads to the error scene.
		if (SocialSv.MasterData.AppVersion <= global::cDefine.AppVersion)
		{
			return;
		}
		Debug.Log("checkVersion : app " + global::cDefine.AppVersion + " < server " + SocialSv.MasterData.AppVersion);

		SingletonMonoBehaviour<SystemSetting>.Instance.bYesNoWindow = false;
		SingletonMonoBehaviour<SystemSetting>.Instance.strErrorTitle = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorVersion);
		SingletonMonoBehaviour<SystemSetting>.Instance.strErrorMessage = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorVersionMsg);
		SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("ErrorWindow");
	}

	// ルームに入った時の自分のプロパティ（名前、待ち合わせは全て OFF）
	public void AddCustomProperties()
	{
		// The existing property table is edited and sent back whole, so keys other than the ones
		// written here are kept.
		ExitGames.Client.Photon.Hashtable props = PhotonNetwork.player.CustomProperties;
		props["PlayerName"] = SocialSv.UserData.Name;
		// All four checkpoints start OFF, so ON values left in the table do not count as already
		// passed.
		setStandbyAll(props, kOFF);
		PhotonNetwork.player.SetCustomProperties(props);
	}

	public void ResetStandby()
	{
		ExitGames.Client.Photon.Hashtable props = PhotonNetwork.player.CustomProperties;
		setStandbyAll(props, kOFF);
		PhotonNetwork.player.SetCustomProperties(props);
	}

	public void SetStandbyRoom()			{ setStandby(kSTANDBY_ROOM); }
	public bool IsStandbyRoom()				{ return isStandby(kSTANDBY_ROOM); }

	public void SetStandbyPrePreBattle()	{ setStandby(kSTANDBY_PRE_PRE_BATTLE); }
	public bool IsStandbyPrePreBattle()		{ return isStandby(kSTANDBY_PRE_PRE_BATTLE); }

	public void SetStandbyPreBattle()		{ setStandby(kSTANDBY_PRE_BATTLE); }
	public bool IsStandbyPreBattle()		{ return isStandby(kSTANDBY_PRE_BATTLE); }

	public void SetBattleEndResult()		{ setStandby(kBATTLE_END_RESULT); }
	public bool IsBattleEndResult()			{ return isStandby(kBATTLE_END_RESULT); }

	private static void setStandbyAll(ExitGames.Client.Photon.Hashtable props, string value)
	{
		props[kSTANDBY_ROOM]			= value;
		props[kSTANDBY_PRE_PRE_BATTLE]	= value;
		props[kSTANDBY_PRE_BATTLE]		= value;
		props[kBATTLE_END_RESULT]		= value;
	}

	private void setStandby(string key)
	{
		ExitGames.Client.Photon.Hashtable props = PhotonNetwork.player.CustomProperties;
		props[key] = kON;
		PhotonNetwork.player.SetCustomProperties(props);
	}

	private bool isStandby(string key)
	{
		// COM戦（Native）は自分だけで進む（同じルームに他のプレイヤーがいても待たない）
		if (Utility.Instantiate.IsNative)
		{
			return isOn(PhotonNetwork.player, key);
		}
		// Outside a room no one can be waiting together, so every checkpoint reads as not reached.
		if (!PhotonNetwork.inRoom)
		{
			return false;
		}
		// playerList includes this client; a single player at OFF, or one lacking the key, keeps
		// the checkpoint closed.
		foreach (PhotonPlayer player in PhotonNetwork.playerList)
		{
			if (!isOn(player, key))
			{
				return false;
			}
		}
		return true;
	}

	private static bool isOn(PhotonPlayer player, string key)
	{
		// A missing key gives null, which fails the comparison, so an unset checkpoint counts as
		// OFF.
		return (player.CustomProperties[key] as string) == kON;
	}
}
