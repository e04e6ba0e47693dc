// Issue 3: the start, from Initialize through login to the title screen.
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using WebServerStandIn;
using Xunit;
using static Game;

/// <summary>
/// Boots from Initialize and follows the scene chain to Title under several starting states: no
/// account, a registered account, a newer server version, a comma-decimal culture and a closed
/// server port. The path is read from Game.Visited, so each expected list is the exact order of
/// distinct scenes seen. Registered must run before the boot. Any server version change must come
/// before the boot too, because the boot decides whether the saved version matches.
/// </summary>
public class StartTests
{
	[Fact]
	public void FirstStartRegistersTheNameAndReachesTitle()
	{
		using (Game g = new Game())
		{
			Player.Boot("Initialize");
			Assert.True(g.RunUntil("ResourceDownload"));
			g.Do("wait 2");
			// An empty reply means the click went through, whereas a disabled button answers with
			// a not-interactable message.
			Assert.Equal("", g.Do("click BtnNext"));
			Assert.True(g.RunUntil("NameEntry"));
			g.Do("type TxtName Alice");
			g.Do("click BtnSave");
			Assert.True(g.RunUntil("Instruction"));
			g.Do("click BtnNext");
			// One Next from the first page gives page 2 of 12.
			Assert.Equal("2/12", Text("TxtPage"));
			g.Do("click BtnBack");
			Assert.True(g.RunUntil("Title"));
			Assert.Equal("Alice", Text("TxtName"));
			// Single proves that the one account the server holds got the entered name.
			Assert.Equal("Alice", g.Server.Accounts.Values.Single().Name);
		}
	}

	[Fact]
	public void SecondStartGoesStraightToTitleWithTheAccount()
	{
		using (Game g = new Game())
		{
			g.Registered("Bob", 700);
			Player.Boot("Initialize");
			Assert.True(g.RunUntil("Title"));
			// There is no NameEntry or Instruction because Registered cleared the first-play flag,
			// and no ClearCache because the saved version equals the server's.
			Assert.Equal(new[] { "Initialize", "Logo", "Login", "ResourceDownload", "LoadSequenceData", "Title" }, g.Visited);
			// Rank 700 is shown as the score.
			Assert.Equal(new[] { "Bob", "700", "ver:1" }, new[] { Text("TxtName"), Text("TxtScore"), Text("TxtVersion") });
			typeof(SaveDataSystem).GetField("filepath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, g.Save + "/LocalSave.dat");	// 型の初期化は前のテストの保存先で
			SaveDataSystem.clear();	// Initialize のデバッグボタン ClearLocalSave
			// After clear, the unique code reads as the text NULL and the game counts as a first
			// play again.
			Assert.Equal("NULL", SaveDataSystem.getUniqueCode());
			Assert.True(SaveDataSystem.isFirstPlay());
		}
	}

	[Fact]
	public void NewServerVersionClearsTheCacheAndIsSaved()
	{
		using (Game g = new Game())
		{
			g.Registered();
			// This is set after Registered, so the saved version still holds the old server
			// version and no longer matches.
			g.Server.ServerVersion = 2;
			Player.Boot("Initialize");
			Assert.True(g.RunUntil("Title"));
			Assert.Equal(new[] { "Initialize", "Logo", "Login", "ClearCache", "ResourceDownload", "LoadSequenceData", "Title" }, g.Visited);
			Assert.Equal(3f, SaveDataSystem.getVersion());	// サーバーの 2 + AppVersion
		}
	}

	[Fact]
	public void DottedNumbersReadTheSameUnderACommaCulture()
	{
		using (Game g = new Game())
		{
			// This is set before Registered, so the saved version is made from 1.5 and matches,
			// unless 1.5 is read differently under the comma culture.
			g.Server.ServerVersion = 1.5f;
			g.Registered();
			Player.Boot("Initialize");
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");	// 小数点がコンマ (Boot はインバリアントにする)
			Assert.True(g.RunUntil("Title"));
			Assert.DoesNotContain("ClearCache", g.Visited);	// サーバーの 1.5 + AppVersion は保存済みと同じ
			Assert.Equal("ver:1", Text("TxtVersion"));	// Parameter.xml の 1.0
			// 63.75 is the coefficient that the defense damage in EffectTests divides by.
			Assert.Equal(63.75f, ResourceManager.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_fAlphaCoefficient);
		}
	}

	[Fact]
	public void LoginWithoutServerShowsTheErrorWindowAndOkRestartsAtLogo()
	{
		using (Game g = new Game(server: false))
		{
			Player.Boot("Initialize");
			Assert.True(g.RunUntil("ErrorWindow"));
			Assert.Equal(LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorMaintenance), Text("TxtTitle"));
			Assert.Equal(LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorMaintenanceMsg), Text("TxtMessage"));
			g.Do("click BtnOk");
			// OK must lead back to Logo within 2 seconds.
			Assert.True(g.RunUntil("Logo", 2));
		}
	}
}
