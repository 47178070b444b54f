/*
 * Plays matches end to end through Game: each test starts a fresh run from a prefs file and a
 * seed, taps through the menus into a match, then feeds scripted drags, hits and waits and checks
 * the printed screen. Hit damage is read from the hp lines, so the prefs and seed fix what each
 * number must be. Game.Critical and Game.AiMisses each end with the turn passing, so the steps
 * after a pair of them are on the left player's turn again.
 */
using Xunit;

public class MatchStartTests
{
	[Fact]
	public void AMatchBuildsAThemedMirroredStageWithTheCharactersStatsAndTheTutorialOnce()
	{
		// 1PRight moves the left player onto the owned skin 1, which SkinTests shows with an
		// attack +10% effect, matching the 1.1 power checked below; seed 2 gives the Forest theme.
		Game game = new Game(Game.Prefs("skin1=1"), seed: 2);
		string screen = game.Do("tap 1Player\ntap Difficulty0\ntap 1PRight\ntap Select1P\nshow");
		Assert.Contains("ReadyFight: Ready Fight", screen);
		string theme = game.Get("Config", "theme").ToString();
		Assert.Equal("Forest", theme);
		Assert.NotNull(game.Part("WorldUnderDark", "StageBottom"));
		screen = game.Show();
		Assert.Contains("sprite BackgroundForest", screen);
		for (int i = 0; i < 5; i++) {
			// The sprite index is the item type the block holds, and the left and right blocks at
			// each index must show the same one, which is what makes the stage mirrored.
			string sprite = " itemBlockSprites" + (int)game.Part("ItemL" + i, "ItemBlock").containingItemType + " ";
			Assert.Contains("sprite ItemL" + i + sprite, screen);
			Assert.Contains("sprite ItemR" + i + sprite, screen);
		}
		Assert.Contains("sprite Breakable0 none RGBA(0.5, 0.5, 0, 0.6)", screen);
		Assert.Contains("sprite RandomBreakable0 none RGBA(0.5, 0, 0, 0.6)", screen);
		Assert.Contains("sprite Unbreakable0 none RGBA(0.6, 0.3, 0.2, 1)", screen);
		Assert.Contains("sprite Bottom0 none RGBA(0.6, 0.3, 0.2, 1)", screen);
		Assert.Contains("hp LeftCharacter 1.00 RGBA(0.5, 0.5, 0, 0.6)", screen);
		Assert.Contains("button Pause RGBA(0.5, 0.5, 0, 0.6)", screen);
		Assert.Contains("music bgm_Forest", screen);
		Assert.Equal(1.1f, (float)game.Part("LeftCharacter", "CharacterObject").GetCharacterPower(), 3);
		Assert.Equal(1.5f, (float)game.Part("RightCharacter", "CharacterObject").GetCharacterPower(), 3);

		screen = game.Do("wait 2.1\nshow");
		Assert.DoesNotContain("Ready Fight", screen);
		Assert.Contains("panel Tutorial", screen);
		// With no tuto key in prefs, the tutorial panel waits for a tap on Bg before the first
		// shot block appears on the left at (-5, -1.5).
		Assert.Contains("object Block (-5, -1.5)", game.Do("tap Bg\nshow"));

		screen = game.Do("tap Pause\ntap Restart\ntap Difficulty0\ntap Select1P\nwait 2.1\nshow");
		Assert.DoesNotContain("Tutorial", screen);
		Assert.Contains("object Block (-5, -1.5)", screen);
	}
}

public class ShootingTests
{
	[Fact]
	public void ADragAimsAndShootsAndHitsBreakBlocksAndHurtCharactersThenTheTurnPasses()
	{
		Game game = new Game(Game.Prefs("tuto=1"));
		string screen = game.Do("tap 1Player\ntap Difficulty0\ntap Select1P\nwait 2.1\ndrag 400 300 300 200\nwait 1\nshow");
		// The drag moves 100 on each axis, so both force components come out equal.
		Assert.Contains("object Block (-5, -1.5) force (653.55, 653.55)", screen);
		screen = game.Do("hit Breakable0\nhit RightCharacter\nshow");
		// A plain hit makes no vibration and takes 0.20 (1.00 to 0.80); the Die line is printed
		// even though hp is left.
		Assert.DoesNotContain("vibrate", screen);
		Assert.DoesNotContain("object Breakable0 ", screen);
		Assert.Contains("hp RightCharacter 0.80", screen);
		Assert.Contains("character RightCharacter TaekwonGirlYellow Die", screen);
		Assert.Contains("object Block (5, -1.5)", game.Do("wait 1.2\nshow"));
		game.Do(Game.AiMisses);

		// The critical shot vibrates, plays the hit sound and takes 0.30 (0.80 to 0.50), against
		// 0.20 for the plain hit.
		screen = game.Do(Game.Critical + "\nshow");
		Assert.Contains("vibrate\nsound clip_Hit", screen);
		Assert.Contains("hp RightCharacter 0.50", screen);
	}
}

public class ItemTests
{
	/// <summary>Shoots, picks up the items of these blocks, then the turn passes through the AI's miss.</summary>
	static void PickUp(Game game, params string[] blocks)
	{
		// Expects the left player's turn with no shot in flight, and ends with the turn back on
		// the left after the AI's scripted miss.
		game.Do("drag 400 300 300 200\nwait 1");
		foreach (string block in blocks) game.Do("hit " + block);
		game.Do("hit Ground\nwait 1.2\n" + Game.AiMisses);
	}

	[Fact]
	public void EachItemIsPickedUpAndUsed()
	{
		Game game = new Game(Game.Prefs("tuto=1"), seed: 4);
		game.Do("tap 1Player\ntap Difficulty0\ntap Select1P\nwait 2.1");
		// The left player picks up items by hitting the right side's blocks; ItemBlocks keeps the
		// test on item types whatever order the seed lays them in.
		string[] slots = game.ItemBlocks("ItemR");
		PickUp(game, slots[0], slots[4]);
		PickUp(game, slots[1], slots[3]);
		// Buttons are listed in pickup order, not by item type.
		Assert.Matches("button UI0 .*\nbutton UI4 .*\nbutton UI1 .*\nbutton UI3 ", game.Show());

		// With UI0 the hit takes 0.40 (1.00 to 0.60), twice a plain hit.
		game.Do("tap UI0\ndrag 400 300 300 200\nwait 1\nhit RightCharacter");
		Assert.Contains("hp RightCharacter 0.60", game.Show());
		game.Do("wait 1.2\n" + Game.AiMisses);

		game.Do("tap UI4\ndrag 400 300 300 200\nwait 1\nhit RightCharacter\nwait 1.2\n" + Game.AiMisses);
		Assert.Contains("hp RightCharacter 0.10", game.Show());

		game.Do("tap UI1\ndrag 400 300 300 200\nwait 1\nhit Ground");
		Assert.Contains("object FollowingBlock", game.Show());
		game.Do("wait 1.2\nhit Breakable1");
		Assert.DoesNotContain("object Breakable1 ", game.Show());
		game.Do("hit Ground\nwait 1.2\n" + Game.AiMisses);

		// The PierceBlock keeps going after breaking Breakable2 and passing Unbreakable0, and its
		// hit takes the last 0.10, ending the match.
		game.Do("tap UI3\ndrag 400 300 300 200\nwait 1\nhit Breakable2");
		string screen = game.Show();
		Assert.DoesNotContain("object Breakable2 ", screen);
		Assert.Contains("object PierceBlock", screen);
		game.Do("hit Unbreakable0\nhit RightCharacter");
		Assert.Contains("EndText: 1st Win Bonus!", game.Show());
	}

	[Fact]
	public void HealRestoresFortyPercentUpToFullAndEndsTheTurn()
	{
		Game game = new Game(Game.Prefs("tuto=1"), seed: 4);
		game.Do("tap 1Player\ntap Difficulty0\ntap Select1P\nwait 2.1");
		PickUp(game, game.ItemBlocks("ItemR")[2]);
		for (int i = 0; i < 2; i++)
			game.Do("drag 400 300 300 200\nwait 1\nhit Ground\nwait 1.2\nwait 1.5\nhit LeftCharacter -6 -2.5\nwait 1.2");
		// The second of those AI shots is the free Boom of its third turn.
		Assert.Contains("hp LeftCharacter 0.10", game.Show());
		// At 0.10 hp, UI2 heals 0.40 to reach 0.50 and, as the block at (5, -1.5) shows, passes
		// the turn without a shot.
		string screen = game.Do("tap UI2\nshow");
		Assert.Contains("character LeftCharacter TaekwonGirl Hug", screen);
		Assert.NotNull(game.Part("HealBlock", "HealingBlock"));
		screen = game.Do("wait 2.1\nshow");
		Assert.Contains("hp LeftCharacter 0.50", screen);
		Assert.Contains("object Block (5, -1.5)", screen);
	}
}
