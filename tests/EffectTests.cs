// Issue 5 (effects): the card effects of the Parameter XML, pushed on the girls of a COM battle the way a chant end does,
// and the cut-in script (CustomDamageEffect) that shows the cut-in, applies the effect and lets the battle go on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WebServerStandIn;
using Xunit;
using static Game;

/// <summary>
/// Starts a COM battle from the title, then pushes card effects onto a girl by card name, as a
/// finished chant would. It then waits frame by frame until life, rates, the cut-in or the effect
/// list show the result. Damage and healing are checked with exact numbers worked from the card
/// values, the colours set just before and the alpha coefficient 63.75. Me and Enemies are read
/// from GlobalSpace on each use, so they refer to the battle of the running test.
/// </summary>
public class EffectTests
{
	static GirlObject Me { get { return GlobalSpace.Instance.m_PlayerGirl; } }
	static List<GirlObject> Enemies { get { return GlobalSpace.Instance.m_listEnemyGirl; } }

	// タイトルの World から COM 戦を始め、ゲームが動き出すまで (COM の最初の一手は 20 秒ほど先)
	static Game Battle(string culture = null) { return BattleTests.Battle(0, false, culture); }

	static CardParam Card(string name) { return CardDatabase.Instance.findCardParamJp(name); }

	// チャントが終わったカードと同じく、効果をその子に積む
	static void Play(GirlObject girl, string name) { girl.pushCardEffect(Card(name).getCardEffect(), girl.getPlayerIndex()); }

	/// <summary>
	/// GameObject.Find returns null when no cut-in is up, so call this only after waiting for the
	/// cut-in, or it throws.
	/// </summary>
	static string CutinText(string child) { return GameObject.Find("CutinBackGround(Clone)").transform.Find(child).GetComponent<Text>().text; }

	[Fact]
	public void AttackAttackRateAndAttackFixHitThroughTheCutinAndTheBattleGoesOn()
	{
		using (Game g = Battle("de-DE"))	// 小数点がカンマの端末でも、データの "1.2" は 1.2
		{
			Me.setMainRGB(new ColorRGB(200, 0, 0));
			Play(Me, "純真");	// 攻撃倍率 +0.2 (ライフ 1000 の間)
			// An attack rate above 1.1 means the +0.2 is in place, making 1.2, which the next
			// card's damage relies on.
			Assert.True(Until(() => Me.getRecvSystem().m_NetworkParam.m_AttackRateR > 1.1f));
			Play(Me, "嫉妬");	// 赤 ×1.2 を自分以外の全員へ
			Assert.True(Until(() => GameObject.Find("CutinBackGround(Clone)") != null));
			Assert.Equal("Jealousy", CutinText("Text"));
			Assert.Equal("Alice's action!", CutinText("PlayerName"));
			Assert.True(Until(() => Enemies.All(e => e.getLife() < 1000)));
			Assert.All(Enemies, e => Assert.Equal(1000 - 288, e.getLife()));	// 200 × 1.2 × 1.2、防御色なし
			Play(Me, "紅のオーバーフロー");	// 固定 1000 × 0.2
			Assert.True(Until(() => Enemies.All(e => e.getLife() < 712)));
			// 712 − 200 = 512: the fixed 200 is not scaled by the 1.2 attack rate, which would
			// have left 472.
			Assert.All(Enemies, e => Assert.Equal(512, e.getLife()));
			Assert.True(Until(() => !GlobalSpace.Instance.getGameServer().isPause()));	// ポーズが解けて戦いが続く
			// Only the other girls are hit, so Me keeps full life.
			Assert.Equal(1000, Me.getLife());
		}
	}

	[Fact]
	public void DefenseRateLowersTheDamage()
	{
		using (Game g = Battle())
		{
			Play(Me, "素っ気ない");	// 防御倍率 +0.3
			// A defense rate above 1.2 shows the +0.3 is in place, making 1.3.
			Assert.True(Until(() => Me.getDefenseRate() > 1.2f));
			Me.setDefenseColor(new ColorRGB(100, 0, 0));
			Enemies[0].setMainRGB(new ColorRGB(200, 0, 0));
			Play(Enemies[0], "嫉妬");
			Assert.True(Until(() => Me.getLife() < 1000));
			// The enemy has no attack-rate card, so 200 red × 1.2 = 240. Divided by 193.75 /
			// 63.75, about 3.04, that gives 78.97, which the life shows as a loss of 78.
			Assert.Equal(1000 - 78, Me.getLife());	// 240 / ((100 × 1.3 + 63.75) / 63.75)
		}
	}

	[Fact]
	public void RecoverFixAndRecoverHealWithAndWithoutTheCutin()
	{
		using (Game g = Battle())
		{
			Me.setMainRGB(new ColorRGB(255, 0, 0));
			Me.setLife(500);
			Play(Me, "高貴");	// +1000 × 0.15
			Assert.True(Until(() => Me.getLife() > 500));
			// Precision 1 compares after rounding to one decimal place, allowing for float
			// rounding of 500 + 150.
			Assert.Equal(650, Me.getLife(), 1);
			Play(Me, "愛してる");	// 3 秒ごとに 255/255 × 0.08 × 1000、最初だけカットイン
			Assert.True(Until(() => GameObject.Find("CutinBackGround(Clone)") != null));
			// Waiting for more than 651 catches the first heal tick: 650 + 80 = 730.
			Assert.True(Until(() => Me.getLife() > 651));
			Assert.Equal(730, Me.getLife(), 1);
			// The next tick, 3 seconds later and within Until's 10 seconds, adds another 80.
			Assert.True(Until(() => Me.getLife() > 731));
			Assert.Equal(810, Me.getLife(), 1);
		}
	}

	[Fact]
	public void ChantCancelStopsTheChantingEnemyAndChantSpeedShowsOnTheScreen()
	{
		using (Game g = Battle())
		{
			Play(Me, "一緒に");	// 詠唱時間 ×0.8
			Assert.True(Until(() => Me.getSpeedRate() < 0.9f));
			GirlObject enemy = Enemies[0];
			DeckSystem deck = UnityEngine.Object.FindObjectsOfType<DeckSystem>().First(d => d.m_PlayerGirl == enemy);
			// First throws if none of the four deck slots costs at least 3 seconds.
			int slot = Enumerable.Range(0, 4).First(i => deck.getCardParamForDeck(i).getUseCostTime() >= 3);	// カットインの間に終わらない長さ
			// The card is dragged only while nothing is stacked, so repeated polls do not queue a
			// second card. The loop ends once the enemy is chanting.
			Assert.True(Until(() => { if (enemy.getStackCardParam() == null) deck.comDragCard(slot); return enemy.isChant(); }));
			Play(Me, "鳥籠");	// 詠唱中の子のチャントを止める
			Assert.True(Until(() => GameObject.Find("CutinBackGround(Clone)") != null));
			Assert.NotNull(enemy.getStackCardParam());
			// The stacked card is still there while the cut-in shows and must be gone within 3
			// seconds after it.
			Assert.True(Until(() => enemy.getStackCardParam() == null, 3));
			Assert.Empty(enemy.getCardEffectSystem().getListEffect());	// 効果は出ないまま
			Assert.Contains("PlayerSpeedRate \"0.80\"", g.Do("screen"));
		}
	}

	[Fact]
	public void GeneralLifeAndActionRecoverHealOnce()
	{
		using (Game g = Battle())
		{
			Me.setLife(200);
			foreach (string s in new[] { "私は", "ひと休み" }) Play(Me, s);
			// Both effects are pushed before a single frame applies them: 200 + 200 + 100 = 500.
			EngineHost.Frame();
			Assert.Equal(500, Me.getLife(), 1);	// 私は: ライフ 3 割未満で +200、ひと休み: +100
			Assert.Empty(Me.getCardEffectSystem().getListEffect());	// どちらも 1 度で消える
		}
	}
}
