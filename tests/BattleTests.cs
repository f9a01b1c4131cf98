/*
 * Drives battles through Play by tapping window methods, waiting, pressing keys and reading texts,
 * objects and saved PlayerPrefs. It checks which campaign stages unlock, the heroes' attacks and
 * skills, winning and losing, and the battle screen's art. Attack ranges are set with both ends
 * equal, and the asserted messages then show those exact amounts, such as 4 from the monster's (4,
 * 4). Most tests start from InBattle, which taps from the castle into the campaign's first stage.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests {
	/// <summary>In a battle at the campaign's first stage, against a monster of 100 health that strikes for 4.</summary>
	static Actor InBattle(Play play) {
		play.InCastle().Do("tap CastleWindow OnFifthWindow", "tap CampaignWindow setCampaignBattle 0");
		var monster = play.session.scene.rmt.tempActor;
		monster.health = 100;
		monster.attackRange = new Vector2(4, 4);
		// Each hero gets 30 health and 30 maximum, so the monster's strikes of 4 leave every hero
		// standing for several turns. The messages the tests assert name this stage's monster
		// Wolf.
		foreach (var hero in play.sl.heroActors) { hero.health = hero.maxHealth = 30; }
		return monster;
	}

	[Fact]
	public void AnUnlockedStageStartsABattleAndALockedOneOnlyTellsSo() {
		using var play = new Play().InCastle();
		play.sl.campaign = 10;
		play.Do("tap CastleWindow OnFifthWindow");
		// The button at index sl.campaign is shown, and the one below it is hidden.
		Assert.False(play.Object("campaignButtons[9]").activeSelf);
		Assert.True(play.Object("campaignButtons[10]").activeSelf);
		// How far the list can scroll is capped by sl.campaign. Each pair gives the position the
		// scroll view reports after asking for 1. It rises with the campaign until 33 allows the
		// full 1.
		foreach (var (campaign, stop) in new[] { (10, "0.2074967"), (11, "0.4758609"), (22, "0.7349718"), (33, "1") }) {
			play.sl.campaign = campaign;
			Assert.Contains("CampaignWindow/sr: scroll position " + stop + "\n", play.Do("scroll CampaignWindow/sr 1"));
		}
		play.sl.campaign = 10;
		// A request below the cap passes through unchanged: 0.1 with the campaign at 10.
		Assert.Contains("CampaignWindow/sr: scroll position 0.1\n", play.Do("scroll CampaignWindow/sr 0.1"));
		// Stage 11 lies past a campaign of 10, so only the message window opens, and the campaign
		// window stays open under it.
		play.Do("tap CampaignWindow setCampaignBattle 11");
		Assert.Equal("You must help the other villagers first!", play.Text("DisplayWindow/text"));
		Assert.True(play.Open("CampaignWindow"));
		// The current stage, 10, starts the battle and closes the campaign window.
		play.Do("tap CampaignWindow setCampaignBattle 10");
		Assert.True(play.Open("BattleWindow"));
		Assert.False(play.Open("CampaignWindow"));
		var monster = play.session.scene.rmt.tempActor;
		Assert.Equal(("Forest Champion", monster.maxHealth), (monster.name, monster.health));
		Assert.Equal("Forest Champion wants to fight!", play.Text("BattleWindow/messageText"));
		// The monster's sprite is the one numbered like the stage, and at stage 10 it is drawn at
		// 1.75 times its size.
		Assert.Equal("monsterImage[10]", play.Get<Image>("Monster").sprite.name);
		Assert.Equal(new Vector3(1.75f, 1.75f, 1.75f), play.Object("Monster").transform.localScale);
	}

	[Fact]
	public void TheKnightAttacksAndDefends() {
		using var play = new Play();
		var monster = InBattle(play);
		var knight = play.sl.ka;
		var battle = play.Get<BattleWindow>("BattleWindow");
		// A knight range of (3, 3) with weapon 1 gives the 5-point hit asserted below, taking the
		// monster from 100 to 95. The monster's fixed 4 takes the knight from 30 to 26.
		knight.attackRange = new Vector2(3, 3);
		knight.weapon = 1;
		play.Do("tap BattleWindow Attack");
		Assert.Equal("Knight attacks Wolf. Wolf loses 5 hp.\nWolf strikes Knight for 4 hp.", play.Text("messageText"));
		Assert.Equal((95, 26), (monster.health, knight.health));
		// The monster is moved during the exchange and is back at the origin after the 1.1-second
		// wait.
		Assert.NotEqual(Vector3.zero, play.Object("Monster").transform.localPosition);
		// The label puts health over magic, each as current/maximum; here magic is printed with
		// two digits.
		Assert.Equal("26/30\n01/01", play.Text("Stats/valueLabel"));
		play.Do("wait 1.1");
		Assert.Equal(Vector3.zero, play.Object("Monster").transform.localPosition);

		// Defend spends the knight's one magic point, and the monster's strike falls from 4 to 2
		// (26 to 24). Flag 0 already reads false once that turn ends.
		play.Do("tap BattleWindow Skill");
		Assert.Equal("Knight uses Defend on Wolf. \n Knight will take all damage for 1 turns.\nWolf strikes Knight for 2 hp.", play.Text("messageText"));
		Assert.Equal((0, 24), (knight.magic, knight.health));
		Assert.False(battle.tempSkillActive[0]);
		// With no magic left the skill is refused and no monster turn follows, so health stays at
		// 24.
		play.Do("tap BattleWindow Skill");
		Assert.Equal("Not enough magic! Knight needs 1 MP.", play.Text("messageText"));
		Assert.Equal(24, knight.health);

		// At skill level 1, Defend costs all 3 magic. Across the Defend turn and the attack after
		// it the knight loses 4 in all (24 to 20), and the next attack costs the full 4 again.
		knight.skill = 1;
		knight.magic = 3;
		play.Do("tap BattleWindow Skill", "tap BattleWindow Attack");
		Assert.Equal((0, 20), (knight.magic, knight.health));
		Assert.False(battle.tempSkillActive[0]);
		play.Do("tap BattleWindow Attack");
		Assert.Equal(16, knight.health);
	}

	[Fact]
	public void VolleyPoisonAndFearWorkAsTheirMessagesSay() {
		using var play = new Play();
		var monster = InBattle(play);
		var sl = play.sl;
		var battle = play.Get<BattleWindow>("BattleWindow");
		// Setting playerClass switches the hero who acts; the same monster, with its health,
		// carries on.
		sl.playerClass = 1;
		play.Do("tap BattleWindow Skill");
		Assert.Equal("Critical hit! Archress uses Arrow Volley on Wolf. Wolf loses 5 hp.\nWolf strikes Archress for 4 hp.", play.Text("messageText"));
		Assert.Equal((95, 3), (monster.health, sl.aa.magic));

		sl.playerClass = 2;
		sl.ja.level = 1;
		sl.ja.skill = 1;
		sl.ja.magic = 5;
		// The jester's poison hits for 2 and ticks for 2 in the same turn, taking the monster from
		// 95 to 91, and it uses all 5 magic.
		play.Do("tap BattleWindow Skill");
		Assert.Equal("Critical hit! Jester uses poison on Wolf. Wolf loses 2 hp.\nWolf loses 2 hp to poison.\nWolf strikes Jester for 4 hp.", play.Text("messageText"));
		Assert.Equal((91, 0), (monster.health, sl.ja.magic));
		Assert.True(battle.tempSkillActive[2]);
		// An attack of 1 takes the monster from 91 to 88, so poison deals its 2 once more before
		// flag 2 clears.
		sl.ja.attackRange = new Vector2(1, 1);
		play.Do("tap BattleWindow Attack");
		Assert.Equal(88, monster.health);
		Assert.False(battle.tempSkillActive[2]);

		// Fear does no damage, so the monster stays at 88 while the necromancer's magic drops to
		// 1.
		sl.playerClass = 3;
		play.Do("tap BattleWindow Skill");
		Assert.Equal("Necromancer uses Fear on Wolf. \nWolf is terrified and is unable to defend well!\nWolf strikes Necromancer for 4 hp.", play.Text("messageText"));
		Assert.Equal((88, 1), (monster.health, sl.na.magic));
	}

	[Fact]
	public void AWonCampaignBattleUnlocksTheNextStageAndPays() {
		using var play = new Play();
		var monster = InBattle(play);
		var knight = play.sl.ka;
		// One point of health means the first attack wins. Exp 8 plus the 4 gained makes 12, and
		// the knight ends at level 2 with 2 exp and 2 points. With upDeco at 2 the kill pays 7
		// gold, and the campaign rises to 1, both in memory and in the save.
		monster.health = 1;
		knight.exp = 8;
		play.sl.upDeco = 2;
		play.Do("tap BattleWindow Attack");
		Assert.Equal("Wolf is defeated! You gain 7 gold and 4 exp.\nKnight reaches level 2!", play.Text("DisplayWindow/text"));
		Assert.True(play.Open("CampaignWindow"));
		Assert.Equal((7, 7, 1, 1), (play.sl.goldStorage, play.sl.totalGold, play.sl.totalKills, play.sl.campaign));
		Assert.Equal((2, 2, 2), (knight.level, knight.exp, knight.points));
		Assert.Equal(1, PlayerPrefs.GetInt("Campaign"));
		Assert.False(play.Object("campaignButtons[0]").activeSelf);
		Assert.True(play.Object("campaignButtons[1]").activeSelf);

		// Beating an earlier stage again adds a kill but leaves the campaign at 1.
		play.Do("tap CampaignWindow setCampaignBattle 0");
		play.session.scene.rmt.tempActor.health = 1;
		play.Do("tap BattleWindow Attack");
		Assert.Equal((1, 2), (play.sl.campaign, play.sl.totalKills));

		// A win at stage 45 leaves the campaign at 45, and its button still shows when the
		// campaign window is opened again.
		play.sl.campaign = 45;
		play.Do("tap CampaignWindow setCampaignBattle 45");
		play.session.scene.rmt.tempActor.health = 1;
		play.Do("tap BattleWindow Attack", "tap CampaignWindow OnPreviousWindow", "tap CastleWindow OnFifthWindow");
		Assert.Equal(45, play.sl.campaign);
		Assert.True(play.Object("campaignButtons[45]").activeSelf);

		// With the field's tiles zeroed and encounterChance at 100, one step up and 0.3 seconds
		// bring a battle. Winning it returns to the field window and adds the fourth kill, while
		// the campaign stays at 45.
		play.Do("tap CampaignWindow OnPreviousWindow", "tap CastleWindow GoToField");
		System.Array.Clear(play.session.scene.rmt.tiles);
		play.session.scene.rmt.encounterChance = 100;
		play.Do("key UP", "wait 0.3");
		Assert.True(play.Open("BattleWindow"));
		play.session.scene.rmt.tempActor.health = 1;
		play.Do("tap BattleWindow Attack");
		Assert.True(play.Open("FieldWindow"));
		Assert.Equal((45, 4), (play.sl.campaign, play.sl.totalKills));
	}

	[Fact]
	public void ALostBattleSendsTheHeroDeadToTheCastle() {
		using var play = new Play();
		var monster = InBattle(play);
		// A strike of 40 is more than the knight's 30 health, so the first monster turn ends the
		// battle in defeat.
		monster.attackRange = new Vector2(40, 40);
		play.Do("tap BattleWindow Attack");
		Assert.True(play.Open("CastleWindow"));
		Assert.Equal("Knight has fallen... Heal at the castle, Sire.", play.Text("DisplayWindow/text"));
		Assert.True(play.sl.ka.dead);
		Assert.Equal(1, play.sl.totalDeaths);
		Assert.Equal(1, PlayerPrefs.GetInt("TotalDeaths"));
		// A quick heal with 40 gold brings the fallen knight back.
		play.sl.goldStorage = 40;
		play.Do("tap CastleWindow QuickHealButton 0");
		Assert.False(play.sl.ka.dead);
	}

	[Fact]
	public void TheBackgroundFollowsTheCampaignAndTheStatsShowHealthOverMagic() {
		using var play = new Play().InCastle();
		play.Do("tap CastleWindow OnFifthWindow");
		// Each campaign value is paired with the loop index: 10 shows backgrounds[0], 11
		// backgrounds[1], 32 backgrounds[2] and 33 backgrounds[3].
		for (int band = 0; band < 4; band++) {
			play.sl.campaign = new[] { 10, 11, 32, 33 }[band];
			play.Do("tap CampaignWindow setCampaignBattle " + play.sl.campaign);
			Assert.Equal("backgrounds[" + band + "]", play.Get<Image>("Background").sprite.name);
			// The starting knight's stats read 10 of 10 health over 1 of 1 magic at every stage.
			Assert.Equal("10/10\n01/01", play.Text("Stats/valueLabel"));
			// Each battle is won with one attack, so that the next stage can be started from the
			// campaign window.
			play.session.scene.rmt.tempActor.health = 1;
			play.Do("tap BattleWindow Attack");
		}
	}
}
