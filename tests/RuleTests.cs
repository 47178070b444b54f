/*
 * Checks game rules at their edges: match rewards, end-of-match ads, item use, drag limits and
 * spending with too little gold. Matches are won with MatchEndTests.Win.
 */
using Xunit;

public class RewardRuleTests
{
	[Fact]
	public void AFirstClearPaysFlatARepeatPaysTimesGoldPowerAndTheCrazyBonusIsCapped()
	{
		// 1PRight picks the owned skin 3; the first clear still pays a flat 50, while the repeat
		// pays 12, against the 10 that MenuTests shows for Reward0.
		Game game = new Game(Game.Prefs("skin3=1", "tuto=1"));
		game.Do("tap 1Player\ntap Difficulty0\ntap 1PRight\ntap Select1P\nwait 2.1\n" + MatchEndTests.Win);
		Assert.Contains("EndGold: 50", game.Show());
		game.Do("tap Restart\ntap Difficulty0\ntap Select1P\nwait 2.1\n" + MatchEndTests.Win);
		Assert.Contains("EndText: You Win!", game.Show());
		Assert.Contains("EndGold: 12", game.Show());
		Assert.Equal(62, game.Gold);

		// The Crazy reward rises with the clrczy count and stops at 100.
		Assert.Contains("Reward3: 75", new Game(Game.Prefs("clrczy=3")).Do("tap 1Player\nshow"));
		Assert.Contains("Reward3: 100", new Game(Game.Prefs("clrczy=20")).Do("tap 1Player\nshow"));
	}
}

public class AdRuleTests
{
	[Fact]
	public void EndAdsPayFiftySixtySeventyThenAGiftThenHideAndEveryThirdEndForcesOne()
	{
		Game game = new Game(Game.Prefs("tuto=1"));
		game.Do("tap 1Player");
		string[] rewards = { "50", "60", "70", "50" };
		// Five wins in one run: the ad pays 50, 60 and 70, then 50 at the fourth end, and the
		// fifth end has no ad button.
		for (int match = 0; match < 5; match++) {
			game.Do("tap Difficulty0\ntap Select1P\nwait 2.1\n" + MatchEndTests.Win);
			string screen = game.Show();
			// Read after the match's own gold is paid, so the check below sees only the ad's
			// amount.
			int gold = game.Gold;
			// The third end shows ForceRewardPanel in place of EndPanel until ForceRewardOk is
			// tapped.
			if (match == 2) {
				Assert.Contains("panel ForceRewardPanel", screen);
				Assert.DoesNotContain("panel EndPanel", screen);
				screen = game.Do("tap ForceRewardOk\nshow");
			}
			Assert.Contains("panel EndPanel", screen);
			if (match < 4) {
				Assert.Contains("AdReward: " + rewards[match], screen);
				game.Do("tap Reward");
				Assert.Equal(gold + int.Parse(rewards[match]), game.Gold);
			} else {
				Assert.DoesNotContain("button Reward", screen);
			}
			game.Do("tap Restart");
		}
	}

	[Fact]
	public void NoAdMeansAnErrorInThePlayersLanguageAndASkippedAdPaysNothing()
	{
		Game game = new Game(lang: "ko_KR.UTF-8");
		// With the ad not ready, tapping ShowAd prints the error in Korean, the LANG language.
		game.Call("UnityEngine.Advertisements.Advertisement", "SetReadyForTest", false);
		Assert.Contains("통신연결 오류 또는 하루 시청횟수 초과", game.Do("tap Shop\ntap ShowAd"));
		game.Call("UnityEngine.Advertisements.Advertisement", "SetReadyForTest", true);
		// Game.Call parses "Skipped" into the method's enum parameter; a skipped ad pays nothing
		// and starts no lockout, so ShowAd stays tappable.
		game.Call("UnityEngine.Advertisements.Advertisement", "SetResultForTest", "Skipped");
		Assert.Contains("button ShowAd RGBA", game.Do("tap ShowAd\nshow"));
		Assert.Equal(0, game.Gold);
	}
}

public class ItemRuleTests
{
	[Fact]
	public void OneItemATurnNoneAfterAShotAndButtonsCloseUpAfterUse()
	{
		Game game = new Game(Game.Prefs("tuto=1"), seed: 4);
		game.Do("tap 1Player\ntap Difficulty0\ntap Select1P\nwait 2.1\ndrag 400 300 300 200\nwait 1");
		string[] slots = game.ItemBlocks("ItemR");
		game.Do("hit " + slots[0] + "\nhit " + slots[3] + "\nhit " + slots[4] + "\nwait 1.2\n" + Game.AiMisses);
		// Buttons sit 80 apart, starting at -580, in pickup order.
		Assert.Equal("(-580, 280)", game.Part("UI0", "UnityEngine.RectTransform").anchoredPosition.ToString());
		Assert.Equal("(-500, 280)", game.Part("UI3", "UnityEngine.RectTransform").anchoredPosition.ToString());
		Assert.Equal("(-420, 280)", game.Part("UI4", "UnityEngine.RectTransform").anchoredPosition.ToString());

		// With UI3 used, the UI0 tap in the same turn does nothing; UI3's button goes, and UI4
		// moves up into its place.
		string screen = game.Do("tap UI3\ntap UI0\nshow");
		Assert.Contains("object PierceBlock", screen);
		Assert.Contains("button UI0", screen);
		Assert.DoesNotContain("UI3", screen);
		Assert.Equal("(-500, 280)", game.Part("UI4", "UnityEngine.RectTransform").anchoredPosition.ToString());
		game.Do("drag 400 300 300 200\nwait 1\nhit Ground\nwait 1.2\n" + Game.AiMisses);

		// An item tapped after the drag is ignored, so the shot stays a plain Block; UI4 only
		// works on the next turn, before the drag.
		screen = game.Do("drag 400 300 300 200\ntap UI4\nwait 1\nshow");
		Assert.Contains("button UI4", screen);
		Assert.Contains("object Block", screen);
		game.Do("hit Ground\nwait 1.2\n" + Game.AiMisses);
		screen = game.Do("tap UI4\nshow");
		Assert.Contains("object PowerBlock", screen);
		Assert.DoesNotContain("UI4", screen);
	}
}

public class DragRuleTests
{
	[Fact]
	public void ADragNeverAimsBackwardOrDownIsCutToSevenAndOneOrLessIsIgnored()
	{
		Game game = new Game(Game.Prefs("tuto=1"));
		game.Do("tap 2Players\nwait 0.3\ntap Select2P\ntap Select1P\nwait 2.1");
		// A rightward drag and a 20 by 10 drag each fire nothing, so the block keeps its place
		// with no force line.
		Assert.Contains("object Block (-5, -1.5)\n", game.Do("drag 100 300 400 300\nwait 1\ndrag 400 300 380 290\nwait 1\nshow"));
		// This drag's downward part is dropped and its length cut, leaving (1200, 0).
		Assert.Contains("force (1200, 0)", game.Do("drag 400 100 100 400\nwait 1\nshow"));
		// The right player's drag gives (0, 800), with the horizontal part dropped.
		Assert.Contains("force (0, 800)", game.Do("hit Ground\nwait 1.2\ndrag 1000 300 900 200\nwait 1\nshow"));
	}
}

public class GoldRuleTests
{
	[Fact]
	public void ShortGoldBuysNoSkinAndLiftsNoLock()
	{
		// 99 gold is short of Hard_Gold's 100 and of the skin's 300, so both taps leave gold and
		// locks as they were.
		Game game = new Game(Game.Prefs("gold=99", "clr2=1", "tuto=1"));
		string screen = game.Do("tap Skin\ntap PurchaseSkin1\nshow");
		Assert.Contains("Price1: 300", screen);
		Assert.Contains("button PurchaseSkin1 RGBA", screen);
		game.Do("tap Setting\ntap 1Player\ntap Difficulty2\ntap Select1P\nwait 1\ntap Pause\ntap MainMenu\ntap 1Player\ntap Hard_Gold");
		screen = game.Show();
		Assert.Contains("button Difficulty2 (can't tap)", screen);
		Assert.Contains("HardTimer", screen);
		Assert.Equal(99, game.Gold);
	}
}
