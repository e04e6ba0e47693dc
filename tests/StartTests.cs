// Issue 3: the start, from Initialize through login to the title screen.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
	static string Text(string name) { return EngineHost.SceneObjects.First(g => g.name == name).GetComponent<Text>().text; }

	[Fact]
	public void FirstStartRegistersTheNameAndReachesTitle()
	{
		using (Game g = new Game())
		{
			Player.Boot("Initialize");
			Assert.True(g.RunUntil("ResourceDownload"));
			g.Do("wait 2");
			Assert.Equal("", g.Do("click BtnNext"));
			Assert.True(g.RunUntil("NameEntry"));
			g.Do("type TxtName Alice");
			g.Do("click BtnSave");
			Assert.True(g.RunUntil("Instruction"));
			g.Do("click BtnNext");
			Assert.Equal("2/12", Text("TxtPage"));
			g.Do("click BtnBack");
			Assert.True(g.RunUntil("Title"));
			Assert.Equal("Alice", Text("TxtName"));
			Assert.Equal("Alice", g.Server.Accounts.Values.Single().Name);
		}
	}
}
