// Issue 7: the developer menu, the legacy menus, the web-server test screen and the playgrounds.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class DevTests
{

	[Fact]
	public void DevelopTestRegistersThenOffersItsMenu()
	{
		using (Game g = new Game())
		{
			Player.Boot("DevelopTest");
			Assert.True(g.RunUntil("ResourceDownload"));
			g.Do("wait 2");
			g.Do("click BtnNext");
			Assert.True(g.RunUntil("NameEntry"));	// 未登録のアカウント
			g.Do("type TxtName Dev");
			g.Do("click BtnSave");
			Assert.True(g.RunUntil("Instruction"));
			g.Do("click BtnBack");
			Assert.True(g.RunUntil("DevelopTest"));	// bDebug で戻る
			Assert.Contains("TestCard", EngineHost.GuiButtonsDrawn);	// GetUserData が通った
			g.Do("gui Live2D");
			g.Do("wait 1");
			Assert.Equal("DevelopTest", g.Scene);	// Live2DTest はビルドに無い
			g.Do("gui Back to Game");
			Assert.True(g.RunUntil("Title", 30));
			Assert.Equal("Dev", Text("TxtName"));
		}
		using (Game g = new Game())
		{
			g.Registered();
			Player.Boot("DevelopTest");
			Assert.True(g.RunUntil("DevelopTest"));
			g.Do("gui ComBattle");	// LoadGameData を通らない: デバッグビルド (エディタ) はローカル読み込みで全データを読んである
			Assert.True(g.RunUntil("devTestGame"));
			Assert.True(Game.Until(() => GlobalSpace.Instance.m_GameEngine.getGameState() == GameEngine.eGameState.kSTATE_START_GAME, 30));
		}
	}

	[Fact]
	public void LegacyMenusGoWhereTheySay()
	{
		using (Game g = new Game())
		{
			Player.Boot("Home");
			g.Do("frames 1");
			g.Do("gui Collection");
			Assert.True(g.RunUntil("Collection", 1));
			g.Do("gui Next");
			Assert.True(g.RunUntil("Home", 1));
			g.Do("gui Ranking");
			Assert.True(g.RunUntil("Ranking", 1));
			Player.Boot("WorldEntry");
			g.Do("frames 1");
			g.Do("gui Next");
			Assert.True(g.RunUntil("NameEntry", 1));	// 未登録なら名前入力へ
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
			Assert.Equal("testName", g.Server.Accounts.Values.Single().Name);
			g.Do("click BtnIsAvailableUniqueCode");
			Assert.Equal("IsAvailableUniqueCode:1", Text("TxtConsole"));	// 見本のコードは未登録
			g.Do("click BtnGetRanking");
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
		using (Game g = new Game())
		{
			Player.Boot("CardView.ApplicationDummy");
			g.Do("wait 3");
			g.Do("click GetNext");
			Assert.StartsWith("id:1\r\n", Text("Text"));	// Start が id:0 を出している
			g.Do("select Alpha 0.5");
			Assert.Equal(0.5f, EngineHost.SceneObjects.First(o => o.name == "CardView(Clone)").GetComponent<CanvasGroup>().alpha);
		}
		using (Game g = new Game())
		{
			Player.Boot("MatchingWait.MatchingWaitAppDummy");
			g.Do("wait 1");
			Assert.NotEqual("", Text("FlavorText"));
			System.Func<string, string> press = b => { g.Do("click " + b); g.Do("wait 1.5"); return Text("Name"); };	// 矢印: 次のカードへ、名前も
			string first = Text("Name"), second = press("BtnToRight");
			Assert.NotEqual(first, second);
			Assert.NotEqual(second, press("BtnToRight"));
			Assert.Equal(second, press("BtnToLeft"));
		}
		using (Game g = new Game())
		{
			Player.Boot("TestCutinWinLose");
			g.Do("click Lose");
			Assert.Equal("LOSE", Text("Text"));
		}
	}
}
