// Issue 7: the developer menu, the web-server test screen and the playgrounds.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// Drives the developer and sample scenes, each in a fresh Game. Each test boots a scene by name,
/// sends input commands and reads back labels, console text, scene objects or captured standard
/// output. The developer-menu and lobby tests first go from Initialize to Title with a registered
/// account, so login has run before the scene under test starts. The other tests boot their scene
/// directly. Tests run one after another because Game turns off parallel runs and the engine state
/// is global.
/// </summary>
public class DevTests
{
	[Fact]
	public void DevelopTestOffersItsMenuAndGoesBackToTheGame()
	{
		using (Game g = new Game())
		{
			g.Registered("Dev");
			Player.Boot("Initialize");
			Assert.True(g.RunUntil("Title"));
			SceneManager.LoadScene("DevelopTest");	// デバッグビルド (cDefine.Debug) なら LoadSequenceData から来る
			Assert.True(Until(() => EngineHost.GuiButtonsDrawn.Contains("TestCard")));	// GetUserData が通った
			g.Do("gui Back to Game");
			Assert.True(g.RunUntil("Title", 30));
			Assert.Contains("Logo", g.Visited);
			// Dev is the name Registered put on the server account, so the title reads it back
			// after the return.
			Assert.Equal("Dev", Text("TxtName"));
		}
	}

	[Fact]
	public void ApplicationRootShowsEachServerAnswer()
	{
		using (Game g = new Game())
		{
			Player.Boot("ApplicationRoot");
			g.Do("click BtnCreateUniqueCode");
			Assert.StartsWith("CreateUniqueCode:", Text("TxtConsole"));
			Assert.NotEqual("CreateUniqueCode:error", Text("TxtConsole"));
			// No Registered call was made, so Single, which throws unless there is exactly one
			// account, proves the button created the only account with the name testName.
			Assert.Equal("testName", g.Server.Accounts.Values.Single().Name);
			g.Do("click BtnIsAvailableUniqueCode");
			Assert.Equal("IsAvailableUniqueCode:1", Text("TxtConsole"));	// 見本のコードは未登録
			g.Do("click BtnGetRanking");
			// The ranking text holds a single line, ending in a newline, for that one account.
			Assert.Equal("1:testName, 0, \n", Text("TxtConsole"));
		}
	}

	[Fact]
	public void PlaygroundsRunTheirButtons()
	{
		using (Game g = new Game())
		{
			Player.Boot("EffectTest.ApplicationDummy");
			g.Do("click StartBackground");
			Assert.Equal("てすとアクション", Text("Text"));
		}
		// Each playground gets its own Game, so Dispose resets the engine and stops the server
		// between them.
		using (Game g = new Game())
		{
			Player.Boot("CardView.ApplicationDummy");
			g.Do("wait 3");
			g.Do("click GetNext");
			Assert.StartsWith("id:1\r\n", Text("Text"));	// Start が id:0 を出している
			g.Do("select Alpha 0.5");
			// Selecting 0.5 on the Alpha control must reach the CanvasGroup of the spawned card
			// clone, compared exactly as 0.5f.
			Assert.Equal(0.5f, EngineHost.SceneObjects.First(o => o.name == "CardView(Clone)").GetComponent<CanvasGroup>().alpha);
		}
		using (Game g = new Game())
		{
			Player.Boot("MatchingWait.MatchingWaitAppDummy");
			g.Do("wait 1");
			Assert.NotEqual("", Text("FlavorText"));
			System.Func<string, string> press = b => { g.Do("click " + b); g.Do("wait 1.5"); return Text("Name"); };	// 矢印: 次のカードへ、名前も
			// Two presses to the right give three different names in a row, and one press to the
			// left returns to the second name, so each press moves by one card.
			string first = Text("Name"), second = press("BtnToRight");
			Assert.NotEqual(first, second);
			Assert.NotEqual(second, press("BtnToRight"));
			Assert.Equal(second, press("BtnToLeft"));
			FlavorViewer viewer = Object.FindObjectOfType<FlavorViewer>();
			viewer.RemovePooledCards();
			// A frame passes so the removed cards are destroyed before the pool is filled again,
			// since Unity destroys objects at the end of a frame.
			g.Do("frames 1");
			// A fixed seed makes the 16 drawn cards the same on every run.
			Random.InitState(1);
			viewer.Initialize(16, 17);	// 17 枚 (最後の 3 枚を除く) から 16 枚: 0 番も引ける
			// Inactive children are included, because pooled cards need not be active.
			Assert.Contains(0, viewer.gameObject.GetComponentsInChildren<CardViewBridge>(true).Select(c => c.cardParam.getId()));
		}
		using (Game g = new Game())
		{
			Player.Boot("TestCutinWinLose");
			g.Do("click Lose");
			Assert.Equal("LOSE", Text("Text"));
		}
		using (Game g = new Game())
		{
			Player.Boot("AppDressUp");
			g.Do("frames 1");
			g.Do("click OnDressUp");
			Assert.NotNull(GameObject.Find("EffectDressUp(Clone)"));	// ツンデレ 3 で変身
		}
	}

	[Fact]
	public void NetworkSystemMakesARankedRoomWhenNoRandomRoomMatches()
	{
		using (Game g = new Game())
		{
			g.Registered("Dev");
			Player.Boot("Initialize");
			Assert.True(g.RunUntil("Title"));
			NetworkSystem ns = new GameObject("Lobby").AddComponent<NetworkSystem>();
			Assert.True(Until(() => PhotonNetwork.insideLobby));
			// The fresh test has no other room, so a random join cannot match and a ranked room is
			// made, whose rank is then read back.
			ns.joinRandomMatchRoom(0, 9);
			Assert.True(Until(() => PhotonNetwork.inRoom));
			Assert.Equal(SocialSv.MasterData.ComClassBorder, ns.getRoomRank());	// ランク 0 のプレイヤー
		}
	}

	[Fact]
	public void HttpsConnectTestShowsANewSessionIdOnEachConnect()
	{
		using (Game g = new Game())
		{
			Player.Boot("devTestHttps");	// DevelopTest の HttpsConnectTest
			g.Do("gui Connect");
			g.Do("frames 1");
			// After one frame, the newest drawn label is the session id from that Connect.
			string id = EngineHost.GuiLabelsDrawn.Last();
			Assert.Matches("^[0-9a-f]{32}$", id);	// サーバー (のスタンドイン) が作ったセッション ID
			g.Do("gui Connect");
			g.Do("frames 1");
			// A second Connect must give a different id.
			Assert.NotEqual(id, EngineHost.GuiLabelsDrawn.Last());
		}
	}

	[Fact]
	public void PrefabSpawnerPlaysTheDownloadedBundle()
	{
		using (Game g = new Game())
		{
			// Standard output is captured across the boot, the download wait and the GUI press,
			// because the logs are the only result checked.
			string printed = Printed(() => { Player.Boot("PrefabSpawner"); g.Do("wait 2"); g.Do("gui play animation"); g.Do("wait 2"); });
			Assert.Contains("done:gameui_phase_01_to_02", printed);
			Assert.Contains("I was played from GUI:gameui_phase_01_to_02", printed);
			Assert.DoesNotContain("[Error]", printed);
		}
	}
}
