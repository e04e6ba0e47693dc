// Issue 6: the numbered room (make, enter, lobby, room battle, room scoring, retry, back). The title's Room button is
// trial-locked, so these start at the Room scene.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WebServerStandIn;
using Xunit;
using static Game;

public class RoomTests
{

	static Game Start(string button)
	{
		Game g = new Game();
		g.Registered();
		Player.Boot("Room");
		Assert.True(g.RunUntil("Room"));
		if (button == "BtnEnter")	// 入る部屋: この一人のクライアントが作って出る (EmptyRoomTtl の間残る)
		{
			PhotonNetwork.ConnectUsingSettings("test");
			g.Do("frames 2");
			PhotonNetwork.CreateRoom("4321", new RoomOptions { IsVisible = false, MaxPlayers = 4, EmptyRoomTtl = 60000 }, null);
			g.Do("frames 2");
			PhotonNetwork.LeaveRoom();
			PhotonNetwork.Disconnect();
		}
		g.Do("click " + button);
		Assert.True(g.RunUntil("RoomLobby"));
		return g;
	}

	[Fact]
	public void MakeGivesAHiddenFourDigitRoomWithThePlayerAndBackLeavesIt()
	{
		using (Game g = Start("BtnCreate"))
		{
			Room room = PhotonNetwork.room;
			Assert.Matches("^[0-9]{4}$", room.Name);
			Assert.Equal(room.Name, Text("TxtRoomId"));
			Assert.True(room.IsOpen && !room.IsVisible && room.MaxPlayers == 4);
			Assert.Equal("Alice", Text("TxtPlayer1"));
			Assert.Equal(1, PhotonNetwork.player.CustomProperties["PlayerIndex"]);
			g.Do("click BtnBack");
			Assert.True(g.RunUntil("Title"));
			Assert.False(PhotonNetwork.inRoom);
			Assert.Null(GameObject.Find("LobbyRoom(Clone)"));
		}
	}

	[Fact]
	public void EnterKeepsFourDigitsFailsOnAMissingRoomAndJoinsAnExistingOne()
	{
		using (Game g = Start("BtnEnter"))
		{
			foreach (string b in new[] { "Btn9", "Btn8", "Btn7", "Btn6", "Btn5" }) g.Do("click " + b);
			Assert.Equal("9876", Text("TxtRoomId"));
			g.Do("click BtnEnter");
			g.Do("wait 1");
			Assert.Equal(LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.NotRoomId), Text("TxtHelpText"));
			Assert.False(PhotonNetwork.inRoom);
			for (int i = 0; i < 4; i++) g.Do("click BtnBackspace");
			Assert.Equal("----", Text("TxtRoomId"));
			foreach (string b in new[] { "Btn4", "Btn3", "Btn2", "Btn1", "BtnEnter" }) g.Do("click " + b);
			g.Do("wait 2");
			Assert.Equal("4321", PhotonNetwork.room.Name);
			Assert.Equal("4321", Text("TxtRoomId"));
			Assert.Equal("Alice", Text("TxtPlayer1"));
		}
	}

	[Fact]
	public void RoomBattleWithComsScoresInTheRoomAndRetriesInTheSameRoom()
	{
		using (Game g = Start("BtnCreate"))
		{
			string no = PhotonNetwork.room.Name;
			g.Do("click BtnStart");
			Assert.Equal(new Color(0f, 1f, 0f), Obj("ImgPanelPlayer1").GetComponent<Image>().color);	// 準備完了 (緑)
			Assert.True(g.RunUntil("RoomGame"));
			GameEngine engine = UnityEngine.Object.FindObjectOfType<GameEngine>();
			for (int i = 0; i < 900 && engine.getGameState() != GameEngine.eGameState.kSTATE_START_GAME; i++) EngineHost.Frame();
			Assert.Equal(3, GlobalSpace.Instance.m_listEnemyGirl.Count);	// 空いた席は COM
			foreach (GirlObject com in GlobalSpace.Instance.m_listEnemyGirl) com.setLife(0);
			Assert.True(g.RunUntil("Result"));
			Assert.Equal("500", Text("TotalScore"));
			Assert.Equal("400", Text("GetScore"));
			g.Do("click NextButton");
			Assert.True(g.RunUntil("RoomLobby"));
			Assert.Equal(900, SystemSetting.Instance.nRoomScore);
			Assert.Equal(0, g.Server.Find("PID1").Rank);	// ルームの点はサーバーのランクに入らない
			Assert.Equal(no, PhotonNetwork.room.Name);
			Assert.Equal(no, Text("TxtRoomId"));
		}
	}
}
