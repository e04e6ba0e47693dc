// Issue 5 (battle): the COM battle from the title's World button: the battle GameEngine builds, the end through
// Result back to the title with the rank on the server, a card played from the hand, a COM choice, the penalty.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using WebServerStandIn;
using Xunit;
using static Game;

public class BattleTests
{
	const string Deck = "CanvasDeckPrefab(Clone)/DeckPanel/";	// 最初のデッキがプレイヤーの手札

	static GirlObject Me { get { return GlobalSpace.Instance.m_PlayerGirl; } }

	// ランク rank のアカウントでタイトルまで
	static Game Title(int rank, string safeCode = "NULL", string culture = null)
	{
		Game g = new Game();
		// The server-side account is edited before Player.Boot, so the game starts with this rank,
		// a monthly rank of 40 and the given battle-safe code.
		Account a = g.Registered("Alice", rank);
		a.MonthlyRank = 40;
		a.BattleSafeCode = safeCode;
		Player.Boot("Initialize");
		if (culture != null) CultureInfo.CurrentCulture = new CultureInfo(culture);	// 端末の言語 (Boot はインバリアントにする)
		Assert.True(g.RunUntil("Title"));
		return g;
	}

	// World から対戦が動き出すまで (idle: COM の子は手を出さない)
	internal static Game Battle(int rank = 0, bool idle = true, string culture = null)
	{
		Game g = Title(rank, "NULL", culture);
		g.Do("click BtnWorld");
		Assert.True(g.RunUntil("devTestGame"));
		// The enemies are touched only after the engine reaches its start state. With idle, each
		// COM girl's private m_bComDrive flag is cleared through reflection, which needs the exact
		// field name and the NonPublic and Instance binding flags.
		Assert.True(Until(() => GlobalSpace.Instance.m_GameEngine.getGameState() == GameEngine.eGameState.kSTATE_START_GAME, 30));
		foreach (GirlObject e in GlobalSpace.Instance.m_listEnemyGirl)
			if (idle) typeof(GirlObject).GetField("m_bComDrive", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(e, false);
		return g;
	}

	// 手札の入れ替え (フェイズの切り替えと同じ): names のカードを配り、使えるようになるまで
	static DeckSystem Hand(GirlObject girl, params string[] names)
	{
		DeckSystem deck = GlobalSpace.Instance.m_GameEngine.getDeckSystem(girl.getPlayerIndex());
		CustomPhase phase = new CustomPhase();
		phase.initialize(girl);
		foreach (string n in names) phase.addCard(CardDatabase.Instance.findCardParamJp(n).getId());
		deck.setDeck(phase);
		// names must hold at least four cards, because this wait reads names[3]. The hand counts
		// as ready only once that fourth card shows in slot 3 and is enabled.
		Assert.True(Until(() => deck.m_DeckView.getSlot(3).GetComponentsInChildren<CardObject>().Any(c => c.getCardParam()?.getStringDataJp().nameCard == names[3] && c.isCardEnable())));
		return deck;
	}

	[Fact]
	public void StrongComsWinAndResultLowersTheRankOnTheServerAndTheTitle()
	{
		using (Game g = Battle(3000, false))	// クラス 6: ランダムマッチの部屋で、0.5 秒ごとに考える COM と
		{
			Assert.Equal(4, PhotonNetwork.room.MaxPlayers);	// ランダム参加に失敗して作った部屋
			Assert.Equal(6, (int)PhotonNetwork.room.CustomProperties["C0"]);
			GirlObject[] girls = new[] { Me }.Concat(GlobalSpace.Instance.m_listEnemyGirl).ToArray();
			Assert.Equal(new[] { 1, 2, 3, 4 }, girls.Select(x => x.getPlayerIndex()));
			Assert.All(girls, x => Assert.Equal(LayerMask.NameToLayer("Chara" + x.getPlayerIndex()), x.gameObject.layer));
			Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<DeckSystem>().Length);
			Assert.Equal(16, UnityEngine.Object.FindObjectsOfType<GirlPort>().Length);
			// While the battle runs, the server holds GameStart as the safe code. After Result it
			// is NULL again, and the last test uses a leftover GameStart to stand for an
			// unfinished battle.
			Assert.Equal("GameStart", g.Server.Find("PID1").BattleSafeCode);
			Assert.True(g.RunUntil("Result", 400));
			// Rank 3000 meets all seven ClassBorder steps, so the class is 7 − 1 = 6 and a loss
			// costs 10 × 6 = 60. That gives the expected -60, 3000 − 60 = 2940, monthly 40 − 10 =
			// 30 and one loss.
			Assert.Equal("-60", Text("GetScore"));
			g.Do("click NextButton");
			Assert.True(g.RunUntil("Title", 10));
			Assert.Equal("2940", Text("TxtScore"));
			Account a = g.Server.Find("PID1");
			Assert.Equal((2940, 30, 1, "NULL"), (a.Rank, a.MonthlyRank, a.Loses, a.BattleSafeCode));
			Assert.Contains(g.Server.Logs, l => l.Msg == "StartBattle");
			Assert.Contains(g.Server.Logs, l => l.LogData == "cL1p1e" && l.Msg == "Success");	// COM 戦の負け、版 1、PC、ビルド 1、英語
		}
	}

	[Fact]
	public void ADraggedCardChantsForItsCostTimeWhileTheOthersStayLocked()
	{
		using (Game g = Battle())
		{
			DeckSystem deck = Hand(Me, "嫉妬", "白い少女", "素っ気ない", "一緒に");	// 嫉妬: 6 秒、赤 ×1.2 を自分以外へ、受動の赤 10
			float start = Time.time;
			g.Do("drag " + Deck + "DeckView/DeckSlot0/CardView(Clone) " + Deck + "DropPanel");
			Assert.True(Until(() => deck.m_CardStackPanel.transform.childCount == 1));
			g.Do("wait 0.5");
			Assert.Contains("StackName \"Jealousy\"", g.Do("screen"));
			GameObject locked = deck.m_DeckView.getSlot(1).transform.GetChild(0).gameObject;
			g.Do("drag " + Deck + "DeckView/DeckSlot1/CardView(Clone) " + Deck + "DropPanel");	// 詠唱中は他のカードを出せない
			Assert.Equal(1, deck.m_CardStackPanel.transform.childCount);
			// The refused card must still sit under slot 1. This shows the second drag was put
			// back, not merely left off the stack.
			Assert.Equal(deck.m_DeckView.getSlot(1).transform, locked.transform.parent);
			Assert.True(Until(() => deck.m_CardStackPanel.transform.childCount == 0));
			Assert.InRange(Time.time - start, 6.3f, 6.5f);	// 出す演出 0.3 秒 + 詠唱 6 秒 × 速さ 1
			Assert.Equal(10, Me.getMainColor().getR());
		}
	}

	[Fact]
	public void TheComColourPatternPlaysTheCardOfItsColour()
	{
		using (Game g = Battle())
		{
			GirlObject com = GlobalSpace.Instance.m_listEnemyGirl[0];
			DeckSystem deck = Hand(com, "素っ気ない", "一緒に", "嫉妬", "ひと休み");
			Assert.Equal(2, new RedComPattern().execute(deck)._card);	// 赤は 3 枚目だけ (攻めでも守りでも)
			// The COM's driving was turned off in Battle, so the card this wait expects on its
			// stack follows the execute call above.
			Assert.True(Until(() => com.getStackCardParam() != null));
			Assert.Equal("嫉妬", com.getStackCardParam().getStringDataJp().nameCard);
			Assert.NotNull(new ComPatternSwitch(new ComTemplate()).executeCom(deck));	// 既定 (特別も白い少女もなし) の色パターンの選んだカード
		}
	}

	[Fact]
	public void ABattleNotEndedBeforeCostsTheRankAndShowsTheErrorWindow()
	{
		using (Game g = Title(300, "GameStart"))	// 前の対戦が終わっていない (クラス 1: 負け 10)
		{
			g.Do("click BtnWorld");
			Assert.True(g.RunUntil("ErrorWindow"));
			Assert.Equal(LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorNotEndNormally), Text("TxtMessage"));
			Account a = g.Server.Find("PID1");
			// Rank 300 reaches only the 0 and 200 borders, so it is class 1. The penalty is 10 and
			// the rank drops to 290, while the monthly rank falls from 40 to 30 as after a loss.
			Assert.Equal((290, 30, "NULL"), (a.Rank, a.MonthlyRank, a.BattleSafeCode));
			Assert.Contains(g.Server.Logs, l => l.LogData == "VS_NOT");
			// No battle engine is built once the unfinished battle is caught.
			Assert.Null(GameObject.Find("GameEnginePrefab(Clone)"));
		}
	}
}
