/*
 * Checks the character select screen for one and two players, reading the chosen mode and stage
 * from Config.
 */
using Xunit;

public class SelectTests
{
	[Fact]
	public void OnePlayerPicksADifficultyAndFacesTheBossItFixes()
	{
		Game game = new Game();
		// Difficulty1 fixes the boss, TaekwonBoyRed, and the Desert theme; in one-player mode,
		// only the 1P controls are shown.
		string screen = game.Do("tap 1Player\ntap Difficulty1\nshow");
		Assert.Contains("== Select", screen);
		Assert.Contains("character Character1P TaekwonGirl", screen);
		Assert.Contains("character Character2P TaekwonBoyRed", screen);
		Assert.Contains("button 1PLeft", screen);
		Assert.DoesNotContain("2PLeft", screen);
		Assert.DoesNotContain("Select2P", screen);
		Assert.Equal("Desert", game.Get("Config", "theme").ToString());
		Assert.Contains("sprite Background bgSprites0 ", screen);
		Assert.Contains("button Select1P RGBA(0.7, 0.8, 0.5, 0.5)", screen);
		Assert.Contains("== Ingame", game.Do("tap Select1P\nshow"));
		Assert.Equal("Normal", game.Get("Config", "stageType").ToString());
	}

	[Fact]
	public void TwoPlayersBothChooseOnTheSelectScreen()
	{
		Game game = new Game();
		// The select screen comes up after a short delay, hence the 0.3 second wait.
		string screen = game.Do("tap 2Players\nwait 0.3\nshow");
		Assert.Contains("== Select", screen);
		Assert.Contains("button 2PLeft", screen);
		Assert.Contains("Text2P: Select", screen);
		Assert.Contains("character Character2P TaekwonGirl", screen);
		Assert.Equal("TwoPlayer", game.Get("Config", "gameType").ToString());
	}

	[Fact]
	public void CharacterSelectCyclesOwnedSkinsReadiesStartsAndGoesBack()
	{
		Game game = new Game(Game.Prefs("skin3=1", "skin5=1"));
		game.Do("tap 2Players\nwait 0.3");
		// 1PRight steps through the owned skins 3 and 5, then wraps to TaekwonGirl; 2PLeft steps
		// the other way, from TaekwonGirl to FarewellWoman.
		Assert.Contains("character Character1P TennisGirl", game.Do("tap 1PRight\nshow"));
		Assert.Contains("character Character1P FarewellWoman", game.Do("tap 1PRight\nshow"));
		Assert.Contains("character Character1P TaekwonGirl", game.Do("tap 1PRight\nshow"));
		Assert.Contains("character Character2P FarewellWoman", game.Do("tap 2PLeft\nshow"));
		// Select1P toggles ready and hides that side's arrows while ready; once both sides are
		// ready, the match starts.
		string screen = game.Do("tap Select1P\nshow");
		Assert.Contains("Text1P: Ready", screen);
		Assert.DoesNotContain("1PLeft", screen);
		Assert.Contains("Text1P: Select", game.Do("tap Select1P\nshow"));
		Assert.Contains("scene Main", game.Do("tap BackButton"));

		game.Do("tap 2Players\nwait 0.3\ntap 1PLeft\ntap Select2P");
		Assert.Contains("scene Ingame", game.Do("tap Select1P"));
		screen = game.Show();
		Assert.Contains("character LeftCharacter FarewellWoman", screen);
		Assert.Contains("character RightCharacter TaekwonGirl", screen);
	}
}
