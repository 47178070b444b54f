/*
 * Plays turns and whole matches: the Crazy AI, two players, the end panel, pause, progress kept
 * across a quit, moving blocks and the menu decoration. Win is shared with RuleTests, and its four
 * critical shots take the right character from 1.00 to 0.00.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

public class AiTests
{
	[Fact]
	public void TheCrazyBossPiercesPicksUpItemsRagesBelowHalfAndHeals()
	{
		Game game = new Game(Game.Prefs("clr2=1", "tuto=1"), seed: 4);
		game.Do("tap 1Player\ntap Difficulty3\ntap Select1P\nwait 2.1");
		string power = game.ItemBlocks("ItemR")[4], heal = game.ItemBlocks("ItemL")[2];
		// The left shot picks up the power item from the right side's blocks and lands a critical,
		// and then the AI's turn starts.
		game.Do("drag 400 300 300 200\nwait 1\nhit " + power + "\nhit RightCharacter 6 -2.5\nwait 1.2\nwait 1.5");
		// On its turn, the Crazy AI shoots a PierceBlock and hits the left side's heal block,
		// whose button then shows but can't be tapped.
		Assert.Contains("object PierceBlock", game.Do("show\nhit " + heal + "\nhit Ground\nwait 1.2"));
		Assert.Contains("button UI2 (can't tap)", game.Show());

		// After this powered critical, the AI rages, its power rises to 3, and it uses the heal at
		// once, so UI2 is gone.
		game.Do("tap UI4\ndrag 400 300 300 200\nwait 1\nhit RightCharacter 6 -2.5\nwait 1.3");
		string screen = game.Show();
		Assert.Contains("character RightCharacter KungfuGirlGreen Hug", screen);
		Assert.DoesNotContain("UI2", screen);
		Assert.True(game.Part("BossRageParticle", "UnityEngine.ParticleSystem").isPlaying);
		Assert.Equal(3f, (float)game.Part("RightCharacter", "CharacterObject").GetCharacterPower(), 3);
		screen = game.Do("wait 2\nshow");
		// After the heal, the AI is at 0.88 and the turn is back on the left.
		Assert.Contains("hp RightCharacter 0.88", screen);
		Assert.Contains("object Block (-5, -1.5)", screen);
	}
}

public class TwoPlayerTests
{
	[Fact]
	public void TurnsAlternateBetweenTheTwoPlayersEachWithTheirOwnItems()
	{
		Game game = new Game(Game.Prefs("tuto=1"));
		game.Do("tap 2Players\nwait 0.3\ntap Select2P\ntap Select1P\nwait 2.1");
		// RightBlocker covers the right side during the left player's turn, and LeftBlocker does
		// the same for the left side.
		Assert.NotNull(game.Part("RightBlocker", "UnityEngine.UI.Image"));
		game.Do("drag 400 300 300 200\nwait 1\nhit RightCharacter\nwait 1.2");
		string screen = game.Show();
		Assert.Contains("hp RightCharacter 0.80", screen);
		Assert.Contains("object Block (5, -1.5)", screen);
		Assert.NotNull(game.Part("LeftBlocker", "UnityEngine.UI.Image"));

		string item = "UI" + (int)game.Part("ItemL0", "ItemBlock").containingItemType;
		// This drag runs the same way as the next one but starts at x 300 rather than 1000, and it
		// is ignored.
		Assert.Contains("object Block (5, -1.5)\n", game.Do("drag 300 300 400 200\nwait 1\nshow"));
		// The right player picks up from ItemL0, so the item lands on that side's buttons at (580,
		// 280), mirroring the left's -580, and stays untappable until the right player's next
		// turn.
		game.Do("drag 1000 300 1100 200\nwait 1\nhit ItemL0\nhit LeftCharacter\nwait 1.2");
		screen = game.Show();
		Assert.Contains("hp LeftCharacter 0.80", screen);
		Assert.Contains("object Block (-5, -1.5)", screen);
		Assert.Contains("button " + item + " (can't tap)", screen);
		Assert.Equal("(580, 280)", game.Part(item, "UnityEngine.RectTransform").anchoredPosition.ToString());
		Assert.Contains("button " + item + " RGBA", game.Do("drag 400 300 300 200\nwait 1\nhit Ground\nwait 1.2\nshow"));
	}
}

public class MatchEndTests
{
	public const string Win = Game.Critical + "\n" + Game.AiMisses + "\n" + Game.Critical + "\n" + Game.AiMisses + "\n"
		+ Game.Critical + "\n" + Game.AiMisses + "\n" + Game.Critical;

	[Fact]
	public void TheEndPanelShowsWhoWonTheirWordsTheRewardAndTheAdButton()
	{
		Game game = new Game(Game.Prefs("tuto=1"));
		string screen = game.Do("tap 1Player\ntap Difficulty0\ntap Select1P\nwait 2.1\n" + Win + "\nshow");
		Assert.Contains("LeftMsgText: Yes! I won!\nRightMsgText: No way...", screen);
		Assert.Contains("EndText: 1st Win Bonus!", screen);
		Assert.Contains("hp RightCharacter 0.00", screen);
		Assert.Contains("EndGold: 50", screen);
		Assert.Contains("AdReward: 50", screen);
		Assert.Equal(50, game.Gold);
		// The ad pays another 50 on top of the first-win 50, and the button locks after one use.
		Assert.Contains("button Reward (can't tap)", game.Do("tap Reward\nshow"));
		Assert.Equal(100, game.Gold);

		game.Do("tap Restart\ntap Difficulty0\ntap Select1P\nwait 2.1");
		// Three AI hits end the match in a loss, which pays no gold.
		for (int i = 0; i < 3; i++)
			game.Do("drag 400 300 300 200\nwait 1\nhit Ground\nwait 1.2\nwait 1.5\nhit LeftCharacter -6 -2.5\nwait 1.2");
		screen = game.Show();
		Assert.Contains("EndText: You Lose", screen);
		Assert.Contains("LeftMsgText: No way...\nRightMsgText: Yes! I won!", screen);
		Assert.DoesNotContain("EndGold", screen);
		Assert.Equal(100, game.Gold);
	}
}

public class PauseTests
{
	[Fact]
	public void PauseStopsTimeUntilResumeAndRestartOrMainMenuLeaveTheMatch()
	{
		Game game = new Game(Game.Prefs("tuto=1"));
		// Pausing one second in and then waiting 5 leaves the 2.1 second intro running; after
		// Resume, 1.1 more seconds end it, so paused time does not count.
		game.Do("tap 1Player\ntap Difficulty0\ntap Select1P\nwait 1\ntap Pause\nwait 5");
		string screen = game.Show();
		Assert.Contains("panel PausePanel", screen);
		Assert.Contains("Ready Fight", screen);
		screen = game.Do("tap Resume\nwait 1.1\nshow");
		Assert.DoesNotContain("PausePanel", screen);
		Assert.DoesNotContain("Ready Fight", screen);
		// Escape opens the pause panel in a match; below, three escapes open, close and reopen it
		// before MainMenu.
		Assert.Contains("panel DifficultyPanel", game.Do("key escape\ntap Restart\nshow"));
		Assert.Contains("panel MainPanel", game.Do("tap Difficulty0\ntap Select1P\nkey escape\nkey escape\nkey escape\ntap MainMenu\nshow"));
	}
}

public class ProgressTests
{
	[Fact]
	public void GoldClearsAndTheHardLockOutliveAQuit()
	{
		Game game = new Game(Game.Prefs("clr2=1", "tuto=1"));
		// Leaves a Hard match to start its lock, spends 10 seconds in the menu and earns 50 from
		// an ad before quitting.
		game.Do("tap 1Player\ntap Difficulty2\ntap Select1P\nwait 1\ntap Pause\ntap MainMenu\nwait 10\ntap Shop\ntap ShowAd\nquit");
		Assert.True(game.Quit);

		game = new Game(game.prefs);
		string screen = game.Do("show\ntap 1Player\nshow");
		Assert.Contains("Gold: 50", screen);
		// The new run on the same prefs shows 04:50, the 10 seconds already counted, and clr2
		// still opens Crazy.
		Assert.Contains("HardTimer: 04:50", screen);
		Assert.Contains("button Difficulty3 RGBA", screen);
	}
}

public class MovingBlockTests
{
	/// <summary>Where the stage's moving block is at each of the match's first seconds.</summary>
	static float[] Path(int seed, string movement)
	{
		// Samples the block's x at 1, 3, 5, 7 and 9 seconds after the match scene opens, first
		// checking that this seed gives the expected movement type.
		Game game = new Game(Game.Prefs("tuto=1"), seed: seed);
		game.Do("tap 1Player\ntap Difficulty0\ntap Select1P");
		Assert.Equal(movement, game.Part("UnbreakableMoving", "BlockMovement").movementType.ToString());
		float[] x = new float[5];
		for (int i = 0; i < x.Length; i++) {
			game.Do(i == 0 ? "wait 1" : "wait 2");
			x[i] = game.Part("UnbreakableMoving", "UnityEngine.Transform").position.x;
		}
		return x;
	}

	[Fact]
	public void MovingBlocksLoopAroundTheirPointsOrGoBackAndForth()
	{
		float[] loop = Path(1, "Loop");
		float[] pingPong = Path(3, "PingPong");
		float[] loopExpected = { 0f, 1f, 0f, -1f, 0f };
		float[] pingPongExpected = { 1f, 0f, 0f, 1f, 1f };
		for (int i = 0; i < loop.Length; i++) {
			Assert.Equal(loopExpected[i], loop[i], 1);
			Assert.Equal(pingPongExpected[i], pingPong[i], 1);
		}
	}
}

public class DecoTests
{
	[Fact]
	public void TheMenuCharacterChangesToAnyOfItsSprites()
	{
		Game game = new Game();
		HashSet<string> seen = new HashSet<string>();
		// With the default seed, 30 taps must reach each of the four sprites and no other.
		for (int i = 0; i < 30; i++)
			seen.Add(Regex.Match(game.Do("tap ChangeRandom\nshow"), "sprite DecoCharacter (\\w+)").Groups[1].Value);
		Assert.Equal(new HashSet<string> { "randomSprite0", "randomSprite1", "randomSprite2", "randomSprite3" }, seen);
	}
}
