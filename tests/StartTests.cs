/*
 * Checks the way into the game: the splash timing, the start menu's choice between Continue and
 * New Game, the intro, choosing a saved hero, the credits, instructions and save reset, the hero
 * choice panel, saving on quit, and the decorative animations. "wait 7.1" is the time from launch
 * until the start menu is open, and most tests begin with it. Tests that need a saved game first
 * play one session that quits, then open a second Play with keepSave so the preferences file is
 * kept.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests {
	[Fact]
	public void SplashLeadsToTheStartMenuAndAMessageClosesItself() {
		using var play = new Play();
		Assert.Contains("open: SplashWindow, DisplayWindow", play.session.Report());
		// At 1.9 seconds the opening message is still shown; by 2.1 it has closed on its own and
		// the title has started animating.
		play.Do("wait 1.9");
		Assert.True(play.Open("DisplayWindow"));
		play.Do("wait 0.2");
		Assert.False(play.Open("DisplayWindow"));
		Assert.True(play.Object("Title").GetComponent<Animator>().GetBool("Animate"));
		// At 6.9 seconds the splash is still up; the start menu opens between then and 7.2.
		play.Do("wait 4.8");
		Assert.True(play.Open("SplashWindow"));
		Assert.Contains("open: StartWindow\n", play.Do("wait 0.3"));
	}

	[Fact]
	public void TheStartMenuShowsContinueOrNewGameByTheSavedFlag() {
		using (var play = new Play()) {
			play.Do("wait 7.1");
			Assert.True(play.Object("newGameButton").activeSelf);
			Assert.False(play.Object("continueButton").activeSelf);
		}
		// The Continue flag alone is enough to swap the New Game button for the Continue button.
		PlayerPrefs.SetInt("Continue", 1);
		using (var play = new Play(keepSave: true)) {
			play.Do("wait 7.1");
			Assert.False(play.Object("newGameButton").activeSelf);
			Assert.True(play.Object("continueButton").activeSelf);
		}
	}

	[Fact]
	public void NewGamePlaysTheIntroAndStartsTheKnightsGameInTheCastle() {
		using var play = new Play();
		play.Do("wait 7.1", "tap StartWindow NewGame");
		Assert.True(play.Open("NewGameWindow"));
		// The intro is read as the output printed during 40 one-second waits, after which the game
		// has moved on to the castle.
		var story = string.Concat(Enumerable.Range(0, 40).Select(i => play.Do("wait 1")));
		Assert.Contains("My name is Knight!", story);
		Assert.Contains("The king needs our assistance.", story);
		Assert.True(play.Open("CastleWindow"));
		Assert.False(play.Open("NewGameWindow"));
		// Only the first hero, the Knight, is active in a new game.
		Assert.Equal(new[] { 1, 0, 0, 0 }, play.sl.heroActors.Select(hero => hero.active));
		// Starting a game saves at once: the Continue flag, slot 0's flag and its health of 10.
		Assert.Equal(1, PlayerPrefs.GetInt("Continue"));
		Assert.Equal(1, PlayerPrefs.GetInt("Continue0"));
		Assert.Equal(10, PlayerPrefs.GetInt("Health0"));
	}

	[Fact]
	public void ContinueLeadsToTheChoiceOfASavedHeroAndToTheCastleWithItsStats() {
		using (var first = new Play().InCastle()) {
			first.sl.ka.health = 6;
			first.Do("quit");
		}
		using var play = new Play(keepSave: true);
		play.Do("wait 7.1", "tap StartWindow Continue");
		// Only the Knight was saved, so only the first selection slot is offered.
		Assert.True(play.Object("ContinueWindow/characterSelection[0]").activeSelf);
		Assert.False(play.Object("ContinueWindow/characterSelection[1]").activeSelf);
		// StartGame does nothing until a hero is chosen.
		play.Do("tap ContinueWindow StartGame");
		Assert.True(play.Open("ContinueWindow"));
		play.Do("tap ContinueWindow KnightButton");
		// The info text shows the health of 6 that was saved on quit, not the maximum.
		Assert.Equal("Knight   LVL : 1\n HP : 6 / 10\n MP : 1 / 1", play.Text("ContinueWindow/info"));
		Assert.True(play.Get<Animator>("ContinueWindow/characterSelection[0]").GetBool("animate"));
		play.Do("tap ContinueWindow StartGame");
		Assert.True(play.Open("CastleWindow"));
		Assert.Equal(0, play.sl.playerClass);
		Assert.Equal(6, play.sl.ka.health);
		Assert.Equal(10, play.sl.ka.maxHealth);
	}

	[Fact]
	public void CreditsAndInstructionsGoBackAndTheSaveResetsShowNewGame() {
		using (var first = new Play().InCastle()) { first.Do("quit"); }
		using var play = new Play(keepSave: true);
		play.Do("wait 7.1", "tap StartWindow Credits");
		Assert.True(play.Open("CreditsWindow"));
		play.Do("tap CreditsWindow BackButton", "tap StartWindow Instructions", "tap InstructionsWindow ResetButton");
		Assert.True(play.Object("resetButton").activeSelf);
		// DontReset closes the confirmation without touching the save.
		play.Do("tap InstructionsWindow DontReset");
		Assert.False(play.Object("resetButton").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Continue"));
		// Only the confirmed DoReset clears the save.
		Assert.Contains("Deleted all Save Data", play.Do("tap InstructionsWindow ResetButton", "tap InstructionsWindow DoReset"));
		Assert.Equal(0, PlayerPrefs.GetInt("Continue0"));
		play.Do("tap InstructionsWindow OnBack");
		Assert.True(play.Open("StartWindow"));
		Assert.True(play.Object("newGameButton").activeSelf);
		Assert.False(play.Object("continueButton").activeSelf);

		// Gold written after the reset reads 0 once Options has been tapped, and the start menu
		// still offers a new game.
		PlayerPrefs.SetInt("Gold", 5);
		play.Do("wait 2.1", "tap StartWindow Options");
		Assert.True(play.Open("DisplayWindow"));
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
		Assert.True(play.Object("newGameButton").activeSelf);
	}

	[Fact]
	public void TheHeroChoicePanelShowsEachHerosClassStatsAndWeapon() {
		using var play = new Play();
		play.Do("wait 7.1", "tap StartWindow NewGame");
		string[] classes = { "Knight", "Archeress", "Jester", "Necromancer" };
		// Each entry has four lines: three stats followed by the weapon name.
		string[] stats = { "10\n3\n1\nSword", "4\n5\n5\nBow", "3\n3\n8\nWand", "7\n4\n3\nMace" };
		for (int i = 0; i < 4; i++) {
			play.Do("tap HeroChoice Button" + i);
			Assert.Equal(classes[i], play.Text("HeroChoice/classText"));
			Assert.Equal(stats[i], play.Text("HeroChoice/statsText"));
			Assert.Equal("weaponImages[" + i + "]", play.Get<Image>("HeroChoice/weapon").sprite.name);
			Assert.True(play.Get<Animator>("HeroChoice/characterSelection[" + i + "]").GetBool("animate"));
			// Selecting a hero stops the animation of the next slot, wrapping from 3 to 0.
			Assert.False(play.Get<Animator>("HeroChoice/characterSelection[" + (i + 1) % 4 + "]").GetBool("animate"));
		}
	}

	[Fact]
	public void TheGameSavedOnQuitIsThereAtTheNextStart() {
		using (var first = new Play().InCastle()) {
			first.sl.goldStorage = 42;
			first.sl.campaign = 3;
			first.Do("quit");
		}
		// The save goes to the preferences file that Play sets up, as key=value text.
		Assert.Contains("Gold=42", File.ReadAllText(System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")));
		using var play = new Play(keepSave: true);
		play.Do("wait 7.1", "tap StartWindow Continue", "tap ContinueWindow KnightButton", "tap ContinueWindow StartGame");
		Assert.Equal("42", play.Text("CastleWindow/goldText"));
		Assert.Equal(3, play.sl.campaign);
	}

	[Fact]
	public void TheDecorationsRun() {
		using var play = new Play();
		play.Do("tap Fireworks AnimComplete");
		// Fireworks removes itself when its animation completes.
		Assert.DoesNotContain(Engine.Objects, o => o.name == "Fireworks");

		play.Do("wait 7.1");
		var clouds = play.Object("Clouds").transform;
		float x = clouds.position.x;
		play.Do("wait 1");
		// Clouds drift 15 units per second.
		Assert.Equal(x + 15, clouds.position.x, 2);
		// Just short of its right limit, one short wait moves the cloud past it, so it wraps to x
		// = -150.
		clouds.position = new Vector3(459.8f, 250, 0);
		play.Do("wait 0.04");
		Assert.Equal(new Vector3(-150, 250, 0), clouds.position);
		Assert.Contains(Engine.Objects, o => o.name == "Arrow");
		play.Do("wait 1");
		Assert.DoesNotContain(Engine.Objects, o => o.name == "Arrow");

		// The slashes appear during the new game's intro; each of the three completion handlers is
		// exercised: the first destroys its clone, the second hides it and the third keeps it
		// animating.
		play.Do("tap StartWindow NewGame", "wait 3");
		play.Do("tap slashes[0]/Slash(Clone) AnimationComplete", "tap slashes[1]/Slash(Clone) AnimationCompleteSetInactive",
			"tap slashes[2]/Slash(Clone) ExtendedAnimation");
		Assert.DoesNotContain(Engine.Objects, o => o.transform.parent == play.Object("slashes[0]").transform);
		Assert.False(play.Object("slashes[1]/Slash(Clone)").activeSelf);
		Assert.True(play.Get<Animator>("slashes[2]/Slash(Clone)").GetBool("Active"));
	}
}
