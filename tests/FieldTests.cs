/*
 * Drives the field map through Play: each test reaches the castle, goes to the field with OnField,
 * edits the map's tiles or chances directly, and then checks movement, the tiles' effects, how
 * much of the map is revealed, the camera and the screen orientation. Set writes into the same
 * tile array that OnField clears, so it only takes effect after OnField has run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FieldTests {
	/// <summary>In the field, on a plain map with no encounters, standing at its middle tile (10, 10).</summary>
	static Play OnField(Play play) {
		play.InCastle().Do("tap CastleWindow GoToField");
		var rmt = play.session.scene.rmt;
		Array.Clear(rmt.tiles);
		rmt.encounterChance = 0;
		return play;
	}

	/// <summary>
	/// Tiles are stored row by row, 20 to a row, so (10, 9) is index 10 + 9 * 20 = 190.
	/// </summary>
	static void Set(Play play, int x, int y, int tile) {
		play.session.scene.rmt.tiles[x + y * 20] = tile;
	}

	[Fact]
	public void ThePlayerWalksOneTileAStepByKeysAndPadNotOffTheMap() {
		using var play = OnField(new Play());
		var walker = play.Get<MapMovementController>("Player");
		var animator = play.Get<Animator>("Player");
		// Each tile is 16 world units and y points down, so tile (10, 10) sits at (160, -160).
		Assert.Equal(new Vector3(160, -160, 0), play.Object("Player").transform.position);
		// LEFT arrives while the UP step is still moving and is dropped, so only one step is
		// taken, to (10, 9).
		play.Do("key UP", "key LEFT");
		Assert.Equal((10, 9), (walker.x, walker.y));
		Assert.Equal(1f, animator.speed);
		play.Do("wait 0.3");
		Assert.Equal(0f, animator.speed);
		Assert.Equal(new Vector3(160, -144, 0), play.Object("Player").transform.position);
		// These four moves go right, down, left and up, ending back on (10, 9), which makes five
		// steps in total.
		play.Do("tap Pad moveRight", "wait 0.3", "tap Pad moveDown", "wait 0.3", "key LEFT", "wait 0.3", "tap Pad moveUp", "wait 0.3");
		Assert.Equal((10, 9), (walker.x, walker.y));
		Assert.Equal(5, play.sl.stepsTaken);
		walker.Place(0, 0);
		// From the corner (0, 0), both moves would leave the map, so the player stays put, the
		// animation stays stopped and the step count does not change.
		play.Do("key UP", "key LEFT", "wait 0.3");
		Assert.Equal((0, 0, 0f), (walker.x, walker.y, animator.speed));
		Assert.Equal(5, play.sl.stepsTaken);
	}

	[Fact]
	public void TheVillageLeadsToTheCastleCountsForTheFirstQuestAndMoves() {
		using var play = OnField(new Play());
		Set(play, 10, 9, RandomMapTest.villageTile);
		play.Do("key UP", "wait 0.3");
		Assert.True(play.Open("CastleWindow"));
		Assert.Equal("You found the village! Welcome back Sire.", play.Text("DisplayWindow/text"));
		Assert.Equal(1, PlayerPrefs.GetInt("Village"));
		var tiles = play.session.scene.rmt.tiles;
		// Entering the village turns its tile back into plain and places exactly one village tile
		// elsewhere.
		Assert.Equal(RandomMapTest.plainTile, tiles[10 + 9 * 20]);
		Assert.Single(tiles, RandomMapTest.villageTile);
		// Visiting the village counts toward quest 0, whose claim button then shows.
		play.Do("tap CastleWindow ShopButton", "tap SkillWindow GoalButton", "tap QuestWindow SetQuestText 0");
		Assert.True(play.Object("claimButton").activeSelf);
	}

	[Fact]
	public void ADungeonIsCountedAndCanGiveTheSkull() {
		using var play = OnField(new Play());
		// A skull chance of 100 makes the skull certain on the first dungeon.
		play.session.scene.rmt.skullChance = 100;
		Set(play, 10, 9, RandomMapTest.dungeonTile);
		play.Do("key UP", "wait 0.3");
		Assert.Equal((1, 1), (play.sl.dungeonsEntered, play.sl.necroSkull));
		Assert.True(play.Open("BattleWindow"));
		Assert.StartsWith("You found a strange skull", play.Text("DisplayWindow/text"));
		Assert.Equal(1, PlayerPrefs.GetInt("NecroSkull"));
	}

	[Fact]
	public void AHigherScoutTierRevealsMoreOfTheField() {
		using (var play = OnField(new Play())) {
			Assert.Equal(29, play.session.scene.rmt.revealed.Count(seen => seen));
			Assert.Equal(7, play.Do("map").Split('\n').Count(row => row.Contains('.')));
			play.Do("key UP", "wait 0.3");
			Assert.Equal(29 + 7, play.session.scene.rmt.revealed.Count(seen => seen));
			// Quitting saves the game, so the next Play can continue it with UpScout set.
			play.Do("quit");
		}
		PlayerPrefs.SetInt("UpScout", 1);
		using var next = new Play(keepSave: true);
		next.Do("wait 7.1", "tap StartWindow Continue", "tap ContinueWindow KnightButton", "tap ContinueWindow StartGame",
			"tap CastleWindow GoToField");
		// With the higher scout tier, the reveal distance is 5.
		Assert.Equal(5, next.session.scene.rmt.distance);
		Assert.Equal(81, next.session.scene.rmt.revealed.Count(seen => seen));
	}

	[Fact]
	public void TheCameraFollowsThePlayerAndPansWhileTheRightButtonDrags() {
		new Play().Dispose();
		using var play = OnField(new Play());
		Assert.Equal(320 / 3f, play.Get<Camera>("Camera").orthographicSize, 3);
		var camera = play.Object("Camera").transform;
		play.Do("key RIGHT", "wait 0.3");
		Assert.Equal(play.Object("Player").transform.position, camera.position);
		play.Do("mouse down 100 100", "mouse move 300 100");
		// Dragging 200 screen pixels moves the camera by 200 / 640 * 4 units beyond the player's x
		// of 176.
		Assert.Equal(176 + 200f / 640 * 4, camera.position.x, 3);
		play.Do("mouse up 300 100");
		// Releasing the drag returns the camera to the player.
		Assert.Equal(176, camera.position.x);
	}

	[Fact]
	public void FlipScreenCyclesTheOrientationAndRemembersIt() {
		using var play = new Play();
		// Each tap moves to the next of four orientations; Orient stores the index, which is 1
		// here and back to 0 after the full cycle.
		Assert.Contains("  screen orientation: PortraitUpsideDown\n", play.Do("tap Camera FlipScreen"));
		Assert.Equal(1, PlayerPrefs.GetInt("Orient"));
		Assert.Contains("  screen orientation: LandscapeLeft\n", play.Do("tap Camera FlipScreen"));
		Assert.Contains("  screen orientation: LandscapeRight\n", play.Do("tap Camera FlipScreen"));
		Assert.Contains("  screen orientation: Portrait\n", play.Do("tap Camera FlipScreen"));
		Assert.Equal(0, PlayerPrefs.GetInt("Orient"));
	}
}
