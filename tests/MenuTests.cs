/*
 * Checks the menus and the values kept between runs. Each test starts a fresh run, often on a
 * prefs file of "key=value" lines such as gold, clr2, skinN or lang, and a second Game on the same
 * prefs path acts as the next launch, reading what the first one saved. Screens are checked
 * through the printed panel, button and text lines, and gold through PlayerData.
 */
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsTheMenuInTheDevicesLanguageWithGoldLocksAndRewards()
	{
		// With no lang pref, the text language follows the LANG variable that Game sets, here
		// Korean.
		Game game = new Game(lang: "ko_KR.UTF-8");
		string screen = game.Do("show\ntap Shop\nshow");
		Assert.Contains("Gold: 0", screen);
		Assert.Contains("panel MainPanel", screen);
		Assert.Contains("Vat: 부가세 별도", screen);
		screen = game.Do("tap Setting\ntap 1Player\nshow");
		Assert.Contains("Reward0: 10\nReward1: 20\nReward2: 40\nReward3: 60", screen);
		// Without clr2 in prefs, Difficulty3 can't be tapped and the Crazy label is not shown; the
		// second run below has clr2=1, and both open.
		Assert.Contains("button Difficulty2 RGBA", screen);
		Assert.Contains("button Difficulty3 (can't tap)", screen);
		Assert.DoesNotContain("CrazyText", screen);

		screen = new Game(Game.Prefs("clr2=1", "gold=120"), "ja_JP.UTF-8").Do("show\ntap 1Player\nshow");
		Assert.Contains("Gold: 120", screen);
		Assert.Contains("button Difficulty3 RGBA", screen);
		Assert.Contains("CrazyText: Crazy", screen);
	}
}

public class MenuNavigationTests
{
	[Fact]
	public void ViewsOpenAndReturnByTheSettingsButtonAndTheBackKeyAndTheExitPromptAnswers()
	{
		Game game = new Game();
		Assert.Contains("panel ShopPanel", game.Do("tap Shop\nshow"));
		Assert.Contains("panel MainPanel", game.Do("tap Setting\nshow"));
		Assert.Contains("panel SkinPanel", game.Do("tap Skin\nshow"));
		Assert.Contains("panel MainPanel", game.Do("key escape\nshow"));
		Assert.Contains("panel OptionPanel", game.Do("tap Setting\nshow"));
		Assert.Contains("panel MainPanel", game.Do("tap Setting\nshow"));
		string screen = game.Do("tap 1Player\nshow");
		Assert.Contains("panel DifficultyPanel", screen);
		Assert.DoesNotContain("Gold:", screen);
		screen = game.Do("key escape\nshow");
		Assert.Contains("panel MainPanel", screen);
		Assert.Contains("Gold: 0", screen);

		// Escape on MainPanel opens the exit prompt; of the two escapes further down, the first
		// opens it again and the second closes it.
		screen = game.Do("key escape\nshow");
		Assert.Contains("panel ExitPanel", screen);
		Assert.Contains("ExitText: Do you really want to Quit?", screen);
		Assert.DoesNotContain("panel ExitPanel", game.Do("tap ExitPanelHide\nshow"));
		Assert.DoesNotContain("panel ExitPanel", game.Do("key escape\nkey escape\nshow"));
		game.Do("key escape\ntap ExitTheGame");
		Assert.True(game.Quit);
	}
}

public class SettingsTests
{
	[Fact]
	public void SettingsToggleAndAreKeptAfterARestart()
	{
		Game game = new Game();
		// Each tap flips one setting, and one Language tap moves from English to Korean; with Bgm
		// off, no music line is printed.
		game.Do("tap Setting\ntap Bgm\ntap Sfx\ntap Vibrate\ntap Language");
		string screen = game.Show();
		Assert.Contains("BgmOnOff: OFF\nSfxOnOff: OFF\nVibOnOff: OFF\nLanguageName: 한국어", screen);
		Assert.DoesNotContain("music", screen);
		game.Do("quit");

		game = new Game(game.prefs);
		screen = game.Do("tap Setting\nshow");
		Assert.Contains("BgmOnOff: OFF\nSfxOnOff: OFF\nVibOnOff: OFF\nLanguageName: 한국어", screen);
		Assert.DoesNotContain("music", screen);
		// Two more Language taps cycle back round to English.
		screen = game.Do("tap Bgm\ntap Language\ntap Language\nshow");
		Assert.Contains("BgmOnOff: ON", screen);
		Assert.Contains("LanguageName: English", screen);
		Assert.Contains("music bgm_Main", screen);
		// Sfx and vibrate are still off from the first run, so the critical shot prints no sound
		// or vibrate line, though it still takes 0.30.
		screen = game.Do("tap Setting\ntap 1Player\ntap Difficulty0\ntap Select1P\n" + Game.Tutorial + "\n" + Game.Critical);
		Assert.Contains("hp RightCharacter 0.70", game.Show());
		Assert.DoesNotContain("sound clip", screen);
		Assert.DoesNotContain("vibrate", screen);
	}
}

public class SkinTests
{
	[Fact]
	public void SkinsShowInThePlayersLanguageAndAreBoughtWithGold()
	{
		// lang=2 gives Japanese text even though LANG stays at the default en_US.
		Game game = new Game(Game.Prefs("gold=1000", "first=0", "lang=2"));
		string screen = game.Do("tap Skin\nshow");
		Assert.Contains("Name1: テコン師範\nEffect1: 攻撃力 +10%\nPrice1: 300", screen);
		Assert.Contains("Name14: キャリアウーマン", screen);
		// Skin 1 costs 300, so 1000 gold drops to 700; once the skin is owned, its price reads as
		// owned, the buy button locks, the gold icon goes and the skin image turns full white.
		screen = game.Do("tap PurchaseSkin1\nshow");
		Assert.Contains("Gold: 700", screen);
		Assert.Contains("Price1: 保有中", screen);
		Assert.Contains("button PurchaseSkin1 (can't tap)", screen);
		Assert.DoesNotContain("GoldIcon1", screen);
		Assert.Equal("RGBA(1, 1, 1, 1)", game.Part("Skin1", "UnityEngine.UI.Image").color.ToString());

		screen = new Game(game.prefs).Do("tap Skin\nshow");
		Assert.Contains("Price1: 保有中", screen);
		Assert.Contains("Price2: 300", screen);
	}
}

public class ShopTests
{
	[Fact]
	public void AnAdGivesFiftyGoldAndAMinuteLockoutThatOutlivesTheMenu()
	{
		Game game = new Game();
		string screen = game.Do("tap Shop\nshow");
		Assert.Contains("Vat: VAT Excluded", screen);
		Assert.Contains("button ShowAd RGBA", screen);
		// An ad pays 50 gold and starts a 60 second lockout, so two seconds later the timer reads
		// 00:58.
		screen = game.Do("tap ShowAd\nwait 2\nshow");
		Assert.Contains("Gold: 50", screen);
		Assert.Contains("AdTimer: 00:58", screen);
		Assert.Contains("button ShowAd (can't tap)", screen);

		// 10 seconds on the difficulty panel plus 5 more in the shop bring 00:58 down to 00:43, so
		// the countdown keeps running while the shop is closed; 43 more seconds end it.
		game.Do("tap Setting\ntap 1Player\ntap Difficulty0\nwait 10\ntap BackButton\ntap Shop");
		screen = game.Do("wait 5\nshow");
		Assert.Contains("button ShowAd (can't tap)", screen);
		Assert.Contains("AdTimer: 00:43", screen);
		screen = game.Do("wait 43\nshow");
		Assert.Contains("button ShowAd RGBA", screen);
		Assert.Contains("Gold: 100", game.Do("tap ShowAd\nshow"));
	}

	[Fact]
	public void AGoldPackAddsGoldOnlyWhenTheStoreCompletesThePurchase()
	{
		Game game = new Game();
		string screen = game.Do("tap Shop\ntap Purchase0\nshow");
		// Without a CompleteNextPurchaseForTest call, the purchase fails and the product id is
		// printed.
		Assert.Contains("Purchase failed: bfgold_2000", screen);
		Assert.Contains("Gold: 0", screen);
		// The call covers only the next purchase: Purchase2 adds 15000, the following Purchase3
		// fails, and after a second call Purchase3 adds 40000.
		game.Call("UnityEngine.Purchasing.UnityPurchasing", "CompleteNextPurchaseForTest");
		Assert.Contains("Gold: 15000", game.Do("tap Purchase2\nshow"));
		Assert.Contains("Gold: 15000", game.Do("tap Purchase3\nshow"));
		game.Call("UnityEngine.Purchasing.UnityPurchasing", "CompleteNextPurchaseForTest");
		Assert.Contains("Gold: 55000", game.Do("tap Purchase3\nshow"));
		Assert.Equal(55000, new Game(game.prefs).Gold);
	}
}

public class LockTests
{
	[Fact]
	public void HardAndCrazyLockForFiveMinutesAfterTheirMatchAndOpenWithGoldOrAVideo()
	{
		Game game = new Game(Game.Prefs("clr2=1", "gold=350", "tuto=1"));
		game.Do("tap 1Player\ntap Difficulty2\ntap Select1P\nwait 1\ntap Pause\ntap MainMenu\ntap 1Player");
		string screen = game.Show();
		// Leaving a Hard match starts a five minute lock; 65 seconds later the timer reads 03:55
		// (300 - 65 = 235 seconds).
		Assert.Contains("HardTimer: 05:00", screen);
		Assert.Contains("button Difficulty2 (can't tap)", screen);
		Assert.Contains("button Hard_Gold", screen);
		Assert.Contains("HardTimer: 03:55", game.Do("wait 65\nshow"));
		// Hard_Gold lifts the lock for 100 gold, taking 350 down to 250.
		screen = game.Do("tap Hard_Gold\nshow");
		Assert.Contains("button Difficulty2 RGBA", screen);
		Assert.DoesNotContain("HardTimer", screen);
		Assert.Equal(250, game.Gold);

		// A restart from a Crazy match also returns to the difficulty panel with Crazy locked, and
		// the video button opens it without spending gold.
		game.Do("tap Difficulty3\ntap Select1P\nwait 1\ntap Pause\ntap Restart");
		screen = game.Show();
		Assert.Contains("panel DifficultyPanel", screen);
		Assert.Contains("CrazyTimer: 05:00", screen);
		Assert.Contains("button Difficulty3 (can't tap)", screen);
		screen = game.Do("tap Crazy_Video\nshow");
		Assert.Contains("button Difficulty3 RGBA", screen);
		Assert.Equal(250, game.Gold);
	}
}
