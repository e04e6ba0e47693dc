/// <summary>
/// \~japanese
/// ネットワークログシステムクラス
/// </summary>
/// \~english
/// NetworkLogSystem Script
/// <summary>
public class NetworkLogSystem {

	/// <summary>
	/// Each helper sends one log entry through SocialSv.SetLogDataThrow with no callback. The entry
	/// is keyed by the device's unique code and has the fixed type "log", an event label and a
	/// category; Login events go under "SocialLog".
	/// </summary>
	public static void Login()				{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","Login","SocialLog");}
	public static void LoginFail()			{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","LoginFail","SocialLog");}

	/// <summary>
	/// World-match, room-match and room join/leave events, plus Photon connection status, go under
	/// "PhotonLog". LobbyTestGame calls EnterWorldMatch in Start, LeaveWorldMatch in OnDestroy, and
	/// JoinRoom and LeaveRoom in its Photon callbacks.
	/// </summary>
	public static void EnterWorldMatch()	{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","EnterWorldMatch","PhotonLog");}
	public static void LeaveWorldMatch()	{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","LeaveWorldMatch","PhotonLog");}
	public static void EnterRoomMatch()		{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","EnterRoomMatch","PhotonLog");}
	public static void LeaveRoomMatch()		{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","LeaveRoomMatch","PhotonLog");}
	/// <summary>
	/// Battle start and end go under "GameLog".
	/// </summary>
	public static void StartBattle()		{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","StartBattle","GameLog");}
	public static void EndBattle()			{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","EndBattle","GameLog");}
	public static void JoinRoom()			{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","JoinRoom","PhotonLog");}
	public static void LeaveRoom()			{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","LeaveRoom","PhotonLog");}
	public static void ConnectPhoton()		{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","ConnectPhoton","PhotonLog");}
	/// <summary>
	/// The status code is appended to the label, so code 5 gives "ConnectFailPhoton:5".
	/// ConnectionFailPhoton builds its label as "ConnectionFail:" plus the code.
	/// </summary>
	public static void ConnectFailPhoton(int statusCode) {SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","ConnectFailPhoton:"+statusCode,"PhotonLog");}
	public static void DisconnectPhoton()	{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","DisconnectPhoton","PhotonLog");}
	public static void ConnectionFailPhoton(int statusCode) {SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","ConnectionFail:"+statusCode,"PhotonLog");}

	/// <summary>
	/// Pause and application errors go under "SystemLog"; OnResume sends nothing.
	/// </summary>
	public static void OnPause()			{SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","OnPause","SystemLog");}
	public static void OnResume()			{														   }
	public static void ErrorApplication(string statusCode) {SingletonMonoBehaviour<SocialSv>.Instance.SetLogDataThrow(SaveDataSystem.getUniqueCode(),"log","ErrorApp:" + statusCode,"SystemLog");}
}
