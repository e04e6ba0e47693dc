// Issue 4: the title menu: option, manual, credit, ranking, clear cache and the trial-locked room button.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WebServerStandIn;
using Xunit;
using static Game;

/// <summary>
/// Each test starts from a registered account with a saved version, so Initialize reaches Title
/// without clicks, and then drives one title menu entry. Results are checked on screen text, on the
/// server's copy of the account and on the save. A disabled or absent button is detected by the
/// reply text of the click command. Start can also boot another scene directly and then waits only
/// for that scene.
/// </summary>
public class TitleTests
{
	static string Msg(LocalizeSystem.LocalizeKey key) { return LocalizeSystem.Instance.GetMessage(key); }

	// 登録済みのアカウントとセーブで起動する (Initialize からクリックなしでタイトルへ)
	static Game Start(string first = "Initialize")
	{
		Game g = new Game();
		g.Registered();
		Player.Boot(first);
		// Booting a scene other than Initialize skips the login chain, so only reaching that scene
		// is awaited.
		Assert.True(g.RunUntil(first == "Initialize" ? "Title" : first));
		return g;
	}

	[Fact]
	public void OptionRefusesEmptyCutsLongNameSavesItAndTheLanguage()
	{
		using (Game g = Start())
		{
			g.Do("click BtnOption");
			Assert.True(g.RunUntil("NameEntry"));
			// Typing with no text empties the name, and an empty name leaves Save disabled.
			g.Do("type TxtName");
			Assert.Equal("button BtnSave is not interactable\n", g.Do("click BtnSave"));
			// Ten letters are cut to the first seven, both on the title and in the server's
			// account.
			g.Do("type TxtName ABCDEFGHIJ");
			// Index 2 of the language list is Korean, as checked after loading the language back.
			g.Do("select DropLanguage 2");
			g.Do("click BtnSave");
			Assert.True(g.RunUntil("Title"));
			Assert.Equal("ABCDEFG", Text("TxtName"));
			Assert.Equal("ABCDEFG", g.Server.Find("PID1").Name);
			// loadLang reads the saved language into SaveDataSystem.Language, showing it was
			// written to the save.
			SaveDataSystem.loadLang();
			Assert.Equal(LocalizeSystem.Language.Korean, SaveDataSystem.Language);
			g.Do("click BtnManual");
			Assert.True(g.RunUntil("Instruction"));
			// The manual title in Korean shows the new language is in use at once.
			Assert.Equal("게임의 목적", Text("TxtTitle"));
		}
	}

	[Fact]
	public void ManualPagesStayInRangeAndManualAndCreditGoBack()
	{
		using (Game g = Start())
		{
			g.Do("click BtnManual");
			Assert.True(g.RunUntil("Instruction"));
			Assert.Equal("button BtnPrev is not interactable\n", g.Do("click BtnPrev"));
			// Eleven Nexts from page 1 reach the last page, 12 of 12, where Next is disabled just
			// as Prev was on page 1.
			for (int i = 0; i < 11; i++) g.Do("click BtnNext");
			Assert.Equal("12/12", Text("TxtPage"));
			Assert.Equal("button BtnNext is not interactable\n", g.Do("click BtnNext"));
			g.Do("click BtnPrev");
			Assert.Equal("11/12", Text("TxtPage"));
			g.Do("click BtnBack");
			Assert.True(g.RunUntil("Title"));
			g.Do("click BtnCredit");
			Assert.True(g.RunUntil("Credit"));
			g.Do("click BtnBack");
			Assert.True(g.RunUntil("Title"));
		}
	}

	[Fact]
	public void RankingOpensThePageAndTheRankingSceneGoesBack()
	{
		// Ranking is booted directly, and Back must still find the account name on Title.
		using (Game g = Start("Ranking"))
		{
			g.Do("click BtnBack");
			Assert.True(g.RunUntil("Title"));
			Assert.Equal("Alice", Text("TxtName"));
			// The ranking button opens the page through OpenURL, seen only in standard output, and
			// the scene stays Title.
			Assert.Contains("Application.OpenURL: https://socialsv.ranking-server.example/WeltAlbum/Ranking.jsp", Printed(() => g.Do("click BtnRanking")));
			Assert.Equal("Title", g.Scene);
		}
	}

	[Fact]
	public void ClearCacheAsksNoStaysYesReloadsEverything()
	{
		using (Game g = Start())
		{
			g.Do("click BtnClearCache");
			Assert.True(g.RunUntil("ErrorWindow"));
			Assert.Equal(Msg(LocalizeSystem.LocalizeKey.InfoCacheClear), Text("TxtMessage"));
			g.Do("click BtnNo");
			Assert.True(g.RunUntil("Title"));
			// The current manager is kept to prove that Yes replaces it.
			ResourceManager rm = ResourceManager.Instance;
			g.Do("click BtnClearCache");
			Assert.True(g.RunUntil("ErrorWindow"));
			g.Do("click BtnYes");
			Assert.True(g.RunUntil("ClearCache"));
			// Yes runs ClearCache and then downloads again before Title.
			Assert.True(g.RunUntil("ResourceDownload"));
			Assert.True(g.RunUntil("Title"));
			Assert.NotSame(rm, ResourceManager.Instance);
			// The account survives the clearing.
			Assert.Equal("Alice", Text("TxtName"));
		}
	}

	[Fact]
	public void RoomInTheTrialShowsTheTrialMessageAndOkRestarts()
	{
		using (Game g = Start())
		{
			g.Do("click BtnRoom");
			Assert.True(g.RunUntil("ErrorWindow"));
			Assert.Equal(Msg(LocalizeSystem.LocalizeKey.ErrorTrial), Text("TxtTitle"));
			Assert.Equal(Msg(LocalizeSystem.LocalizeKey.ErrorTrialMsg), Text("TxtMessage"));
			// The trial window offers no Yes, only OK.
			Assert.Equal("no button BtnYes\n", g.Do("click BtnYes"));
			g.Do("click BtnOk");
			// OK restarts through Logo and the full start back to Title.
			Assert.True(g.RunUntil("Logo"));
			Assert.True(g.RunUntil("Title"));
		}
	}
}
