// Stand-in for Photon PUN classic 1.x: Room, RoomOptions, TypedLobby, PhotonPlayer, enums, ExitGames Hashtable.
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace ExitGames.Client.Photon
{
	// Photon の Hashtable: 無いキーは null
	public class Hashtable : Dictionary<object, object>
	{
		public new object this[object key]
		{
			get { object v; return TryGetValue(key, out v) ? v : null; }
			set { base[key] = value; }
		}
	}
}

/// <summary>
/// No causes are named here, unlike PUN, whose DisconnectCause lists each reason for a disconnect.
/// </summary>
public enum LobbyType { Default = 0, SqlLobby = 2 }

public enum MatchmakingMode { FillRoom = 0, RandomMatching = 2 }

public enum DisconnectCause { }

public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
	public string Name;
	public LobbyType Type;

	public TypedLobby() : this(string.Empty, LobbyType.Default) { }
	public TypedLobby(string name, LobbyType type) { Name = name ?? string.Empty; Type = type; }

	internal bool same(TypedLobby other) { return other != null && other.Name == Name && other.Type == Type; }
}

public class RoomOptions
{
	public bool IsVisible { get; set; } = true;
	public bool IsOpen { get; set; } = true;
	public byte MaxPlayers { get; set; }
	public Hashtable CustomRoomProperties { get; set; }
	public string[] CustomRoomPropertiesForLobby { get; set; } = new string[0];

	// 旧名
	public bool isVisible { get { return IsVisible; } set { IsVisible = value; } }
	public bool isOpen { get { return IsOpen; } set { IsOpen = value; } }
	public byte maxPlayers { get { return MaxPlayers; } set { MaxPlayers = value; } }
	public Hashtable customRoomProperties { get { return CustomRoomProperties; } set { CustomRoomProperties = value; } }
	public string[] customRoomPropertiesForLobby { get { return CustomRoomPropertiesForLobby; } set { CustomRoomPropertiesForLobby = value; } }
}

public class Room
{
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal readonly TypedLobby lobby;

	internal Room(string roomName, RoomOptions options, TypedLobby typedLobby)
	{
		options = options ?? new RoomOptions();
		Name = roomName;
		lobby = typedLobby ?? TypedLobby.Default;
		MaxPlayers = options.MaxPlayers;
		IsOpen = options.IsOpen;
		IsVisible = options.IsVisible;
		CustomProperties = new Hashtable();
		PhotonNetwork.merge(CustomProperties, options.CustomRoomProperties);
	}

	public string Name { get; private set; }
	public int PlayerCount { get { return players.Count; } }
	public int MaxPlayers { get; set; }
	public bool IsOpen { get; set; }
	public bool IsVisible { get; set; }
	public Hashtable CustomProperties { get; private set; }

	// 旧名
	public string name { get { return Name; } }
	public int playerCount { get { return PlayerCount; } }
	public int maxPlayers { get { return MaxPlayers; } }

	public void SetCustomProperties(Hashtable propertiesToSet)
	{
		PhotonNetwork.merge(CustomProperties, propertiesToSet);
	}
}

public class PhotonPlayer
{
	public PhotonPlayer(int id)
	{
		ID = id;
		CustomProperties = new Hashtable();
	}

	public int ID { get; private set; }
	public Hashtable CustomProperties { get; private set; }

	public void SetCustomProperties(Hashtable propertiesToSet)
	{
		PhotonNetwork.merge(CustomProperties, propertiesToSet);
	}
}
