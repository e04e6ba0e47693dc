/*
 * Loads five room-match prefabs from Resources in one call: background, back button, room match,
 * room number entry and lobby. Each read-only property returns null until load() has run.
 */
using UnityEngine;

public class ResourceRoomMatch
{
    private GameObject _prefabBackground;
    private GameObject _prefabBackBtn;
    private GameObject _prefabRoomMatch;
    private GameObject _prefabNumberEnter;
    private GameObject _prefabLobby;

    public void load()
    {
        // Field names shorten the prefab names, e.g. _prefabNumberEnter holds RoomNumberEnter and
        // _prefabLobby holds RoomLobby, so search by path when tracing a prefab.
        _prefabBackground = Resources.Load<GameObject>("Prefab/RoomMatchBackground");
        _prefabBackBtn = Resources.Load<GameObject>("Prefab/RoomMatchBackBtn");
        _prefabRoomMatch = Resources.Load<GameObject>("Prefab/RoomMatch");
        _prefabNumberEnter = Resources.Load<GameObject>("Prefab/RoomNumberEnter");
        _prefabLobby = Resources.Load<GameObject>("Prefab/RoomLobby");
    }

    public GameObject prefabBackground{
        get{ return _prefabBackground; }
    }
    public GameObject prefabBackBtn{
        get{ return _prefabBackBtn; }
    }
    public GameObject prefabRoomMatch{
        get{ return _prefabRoomMatch; }
    }
    public GameObject prefabNumberEnter{
        get{ return _prefabNumberEnter; }
    }
    public GameObject prefabLobby{
        get{ return _prefabLobby; }
    }
}
