/*
 * Checks the castle and the windows reached from it: the gold and hero panels, quick healing,
 * entering the field, the hero, weapon and skill pages, stat points, forging, skill upgrades,
 * hiring, the five buildings, quests, and the hero switch shown in battle. Each test sets fields
 * of play.sl directly, taps window methods through Play, and then reads texts, active flags,
 * sprite names and values saved to PlayerPrefs. The last quest test builds a second Play on the
 * kept save, checking that a claim outlives the run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CastleTests {
	[Fact]
	public void TheCastleShowsTheGoldTheActiveHeroesAndTheirBars() {
		using var play = new Play().InCastle();
		Assert.Equal("0", play.Text("CastleWindow/goldText"));
		Assert.True(play.Object("isHeroActive[0]").activeSelf);
		Assert.False(play.Object("isHeroActive[1]").activeSelf);
		play.sl.goldStorage = 7;
		play.sl.ka.health = 5;
		play.sl.aa.magic = 1;
		play.Do("tap CastleWindow ShopButton", "tap SkillWindow OnBack");
		Assert.Equal("7", play.Text("CastleWindow/goldText"));
		// Bars show current over maximum: the knight's 5 of 10 health fills half. The values are
		// read after a round trip through the skill window.
		Assert.Equal(0.5f, play.Get<Image>("hpBar[0]").fillAmount);
		Assert.Equal(0.2f, play.Get<Image>("mpBar[1]").fillAmount);
	}

	[Fact]
	public void QuickHealSpendsAGoldAPoint() {
		using var play = new Play().InCastle();
		var knight = play.sl.ka;
		// Sets the knight's health, magic and gold, then waits and taps the castle's quick heal
		// for hero 0.
		void Heal(int health, int magic, int gold) {
			knight.health = health;
			knight.magic = magic;
			play.sl.goldStorage = gold;
			play.Do("wait 2.1", "tap CastleWindow QuickHealButton 0");
		}
		// Four health and one magic are missing, so five points cost five gold: 10 leaves 5, both
		// in memory and in the save.
		Heal(6, 0, 10);
		Assert.Equal((10, 1, 5), (knight.health, knight.magic, play.sl.goldStorage));
		Assert.Equal(10, PlayerPrefs.GetInt("Health0"));
		Assert.Equal(5, PlayerPrefs.GetInt("Gold"));
		Assert.Equal("5", play.Text("CastleWindow/goldText"));
		// Seven points are missing but only 6 gold is held, so health is filled first (6) and
		// magic stays at 0.
		Heal(4, 0, 6);
		Assert.Equal((10, 0, 0), (knight.health, knight.magic, play.sl.goldStorage));
		// Three gold buys 3 health: 4 becomes 7.
		Heal(4, 0, 3);
		Assert.Equal((7, 0, 0), (knight.health, knight.magic, play.sl.goldStorage));
		// With no gold, the heal only shows a message and changes nothing.
		Heal(4, 0, 0);
		Assert.Equal("Your out of Gold Sire!", play.Text("DisplayWindow/text"));
		Assert.Equal(4, knight.health);
		// At full health and magic the heal shows a message and keeps the 3 gold.
		Heal(10, 1, 3);
		Assert.Equal("Your fully healed Sire...", play.Text("DisplayWindow/text"));
		Assert.Equal(3, play.sl.goldStorage);
		knight.dead = true;
		// A dead knight with 20 gold comes back at full health, 10, and is no longer dead.
		Heal(0, 1, 20);
		Assert.Equal(10, knight.health);
		Assert.False(knight.dead);
	}

	[Fact]
	public void TheFieldIsRefusedWhileTheHeroHasNoHealth() {
		using var play = new Play().InCastle();
		play.Do("tap CastleWindow OnFourthWindow", "tap UpgradeWindow Back");
		play.sl.ka.health = 0;
		play.sl.goldStorage = 5;
		// With no health and 5 gold, entering the field is refused with a message.
		play.Do("tap CastleWindow GoToField");
		Assert.Equal("Please heal or change your active hero.", play.Text("DisplayWindow/text"));
		// With no health and no gold, the tap grants 2 gold instead, which also shows in the
		// castle, and the castle stays open.
		play.sl.goldStorage = 0;
		play.Do("tap CastleWindow GoToField");
		Assert.Equal(2, play.sl.goldStorage);
		Assert.Equal("2", play.Text("CastleWindow/goldText"));
		Assert.True(play.Open("CastleWindow"));
		// One point of health is enough to open the field.
		play.sl.ka.health = 1;
		play.Do("tap CastleWindow GoToField");
		Assert.True(play.Open("FieldWindow"));
	}

	[Fact]
	public void TheSkillWindowShowsTheHeroesAndTheirPages() {
		using var play = new Play().InCastle();
		play.sl.totalKills = 3;
		play.Do("tap CastleWindow ShopButton");
		// Only the knight starts hired, so his slot shows his level and the others offer Hire.
		Assert.Equal(new[] { "Lvl 1", "Hire", "Hire", "Hire" }, Enumerable.Range(0, 4).Select(i => play.Text("heroLevel[" + i + "]")));
		Assert.True(play.Object("SkillWindow/currentImage[0]").activeSelf);
		// The first line of the achievements text is the 3 kills set above.
		Assert.Equal("3\n\n0\n\n0\n\n0\n\n0", play.Text("AchText"));
		play.Do("tap SkillWindow OnHeroSelection 0");
		Assert.True(play.Object("heroPage").activeSelf);
		Assert.True(play.Object("heroInfo[0]").activeSelf);
		Assert.True(play.Object("pointButtons[0]").activeSelf);
		Assert.Equal("0 /10\n2 - 4\n1 /1\n10 /10\n1", play.Text("statsInfo[0]"));
		play.Do("tap SkillWindow WeaponInfo");
		Assert.True(play.Object("weaponPage").activeSelf);
		Assert.StartsWith("Attack : + 0", play.Text("weaponInfo"));
		Assert.Equal("kWeapons[0]", play.Get<Image>("SkillWindow/weaponImage").sprite.name);
		play.Do("tap SkillWindow OnBack", "tap SkillWindow SkillInfo");
		Assert.StartsWith("Turn Count : 1 \n MP Cost : 1", play.Text("skillInfo"));
		// Hero 3 is not hired, so choosing him opens the buy page at a price of 300.
		play.Do("tap SkillWindow OnBack", "tap SkillWindow OnHeroSelection 3");
		Assert.True(play.Object("buyInfo").activeSelf);
		Assert.Equal("300", play.Text("buyAmountText"));
		// OnBack goes back one page at a time: from the buy page to the page showing goalWindow,
		// then to the castle.
		play.Do("tap SkillWindow OnBack");
		Assert.True(play.Object("goalWindow").activeSelf);
		play.Do("tap SkillWindow OnBack");
		Assert.True(play.Open("CastleWindow"));
	}

	[Fact]
	public void StatPointsRaiseAttackMagicOrHealth() {
		using var play = new Play().InCastle();
		var knight = play.sl.ka;
		// Three points are spent on one each of attack, magic and health.
		knight.points = 3;
		play.Do("tap CastleWindow ShopButton", "tap SkillWindow OnHeroSelection 0", "tap SkillWindow UpgradeAttack 0",
			"tap SkillWindow UpgradeMagic 0", "tap SkillWindow UpgradeHealth 0");
		// Attack moves both ends of the range up by one, (2, 4) to (3, 5); magic and health raise
		// both the current value and the maximum by one. The point buttons hide at 0 points.
		Assert.Equal((new Vector2(3, 5), 2, 2, 11, 11, 0), (knight.attackRange, knight.magic, knight.maxMagic, knight.health, knight.maxHealth, knight.points));
		Assert.False(play.Object("pointButtons[0]").activeSelf);
		// The save keeps the top of the attack range and the new maximum health.
		Assert.Equal(5, PlayerPrefs.GetInt("Attack0"));
		Assert.Equal(11, PlayerPrefs.GetInt("MaxHealth0"));
	}

	[Fact]
	public void ForgingNeedsTheGoldAndTheBlacksmithsTier() {
		using var play = new Play().InCastle();
		play.Do("tap CastleWindow ShopButton", "tap SkillWindow OnHeroSelection 0", "tap SkillWindow WeaponInfo");
		// Forty-nine gold is one short of the 50 the forge takes, even with the blacksmith at tier
		// 1.
		play.sl.goldStorage = 49;
		play.sl.upSmith = 1;
		play.Do("tap SkillWindow WeaponButton");
		Assert.Equal("You cannot forge at this moment", play.Text("DisplayWindow/text"));
		// Fifty gold with the blacksmith at tier 0 is also refused.
		play.sl.goldStorage = 50;
		play.sl.upSmith = 0;
		play.Do("wait 2.1", "tap SkillWindow WeaponButton");
		Assert.Equal("You cannot forge at this moment", play.Text("DisplayWindow/text"));
		// With both, the knight gets weapon 1, the Ice Blade, the 50 gold is spent, and the weapon
		// page now shows + 2 attack.
		play.sl.upSmith = 1;
		play.Do("tap SkillWindow WeaponButton");
		Assert.Equal("You now wield an Ice Blade!", play.Text("DisplayWindow/text"));
		Assert.Equal((1, 0, 1), (play.sl.ka.weapon, play.sl.goldStorage, play.sl.forgeWeapon));
		Assert.StartsWith("Attack : + 2", play.Text("weaponInfo"));
	}

	[Fact]
	public void ASkillUpgradeNeedsThePointsAndTheMageTowersTier() {
		using var play = new Play().InCastle();
		var knight = play.sl.ka;
		play.Do("tap CastleWindow ShopButton", "tap SkillWindow OnHeroSelection 0", "tap SkillWindow SkillInfo");
		// A mage tower at tier 1 without skill points is refused.
		play.sl.upMage = 1;
		play.Do("tap SkillWindow SkillButton");
		Assert.Equal("You cannot upgrade at this moment", play.Text("DisplayWindow/text"));
		// Two points with the mage tower at tier 0 are refused too: a message opens and the skill
		// stays at 0.
		knight.points = 2;
		play.sl.upMage = 0;
		play.Do("wait 2.1", "tap SkillWindow SkillButton");
		Assert.True(play.Open("DisplayWindow"));
		Assert.Equal(0, knight.skill);
		// With both, the first upgrade spends the 2 points, and the skill page now shows 2 turns.
		play.sl.upMage = 1;
		play.Do("tap SkillWindow OnBack", "tap SkillWindow OnHeroSelection 0", "tap SkillWindow SkillInfo",
			"tap SkillWindow SkillButton", "tap SkillWindow OnBack");
		Assert.Equal((1, 0, 1), (knight.skill, knight.points, play.sl.upSkill));
		Assert.False(play.Object("pointButtons[0]").activeSelf);
		Assert.StartsWith("Turn Count : 2", play.Text("skillInfo"));
		// Hero 2 is marked hired at skill 3; his page asks 8 points for the next upgrade.
		play.sl.heroActors[2].active = 1;
		play.sl.heroActors[2].skill = 3;
		play.Do("tap SkillWindow OnBack", "tap SkillWindow OnHeroSelection 2", "tap SkillWindow SkillInfo");
		Assert.Contains("Upgrade : 8 Points", play.Text("skillInfo"));
	}

	[Fact]
	public void HiringNeedsTheGoldAndTheUnlockAndAHiredHeroCanLead() {
		using var play = new Play().InCastle();
		play.Do("tap CastleWindow ShopButton", "tap SkillWindow OnHeroSelection 1");
		// One hundred gold is enough for the archress, but a campaign of 9 is too low.
		play.sl.goldStorage = 100;
		play.sl.campaign = 9;
		play.Do("tap SkillWindow HireButton");
		Assert.Equal("Requirements not fullfilled...", play.Text("DisplayWindow/text"));
		// At campaign 10 she is hired at level 1 for all 100 gold, and Continue1 is saved as 1.
		play.sl.campaign = 10;
		play.Do("tap SkillWindow HireButton");
		Assert.Equal("Welcome to the party, Archress!", play.Text("DisplayWindow/text"));
		Assert.Equal((1, 1, 0), (play.sl.aa.active, play.sl.aa.level, play.sl.goldStorage));
		Assert.Equal(1, PlayerPrefs.GetInt("Continue1"));
		Assert.Equal("Lvl 1", play.Text("heroLevel[1]"));
		play.sl.goldStorage = 300;
		// Three hundred gold alone does not hire hero 3; necroSkull must also be set.
		play.Do("tap SkillWindow OnHeroSelection 3", "tap SkillWindow HireButton");
		Assert.Equal(0, play.sl.na.active);
		play.sl.necroSkull = 1;
		play.Do("tap SkillWindow HireButton");
		Assert.Equal(1, play.sl.na.active);

		// SetActiveHero makes the selected hero the player's class and moves the current marker
		// from slot 0 to slot 1.
		play.Do("tap SkillWindow OnHeroSelection 1", "tap SkillWindow SetActiveHero");
		Assert.Equal(1, play.sl.playerClass);
		Assert.True(play.Object("SkillWindow/currentImage[1]").activeSelf);
		Assert.False(play.Object("SkillWindow/currentImage[0]").activeSelf);
	}

	[Fact]
	public void EachBuildingIsBoughtUpItsTiersWhenGoldAndLevelsAllow() {
		using var play = new Play().InCastle();
		var sl = play.sl;
		// Every hero is at level 16, enough for each tier of the four buildings whose listed
		// levels stop at 16.
		foreach (var hero in sl.heroActors) { hero.level = 16; }
		var levels = new[] { 4, 8, 12, 16 };
		// For each building: the UpgradeWindow method, the gold and level listed for tiers 1 to 4,
		// and a reader of its tier. The decoration's fourth tier lists level 32, above every
		// hero's 16, and is still bought here.
		var buildings = new (string method, int[] costs, int[] levels, System.Func<int> tier)[] {
			("upgradeDeco", new[] { 150, 300, 450, 600 }, new[] { 4, 8, 16, 32 }, () => sl.upDeco),
			("upgradeMage", new[] { 100, 200, 300, 400 }, levels, () => sl.upMage),
			("upgradeSmith", new[] { 50, 100, 200, 300 }, levels, () => sl.upSmith),
			("upgradeTavern", new[] { 150, 300, 450, 600 }, levels, () => sl.upTavern),
			("upgradeScout", new[] { 50, 75, 100, 150 }, levels, () => sl.upScout),
		};
		play.Do("tap CastleWindow OnFourthWindow");
		// The panel lists the four heroes' levels of 16 first.
		Assert.Equal("16\n16\n16\n16\n\n0", play.Text("currentStats"));
		for (int b = 0; b < buildings.Length; b++) {
			for (int t = 0; t < 4; t++) {
				// The gold and level texts show the next tier's values before each purchase.
				int cost = buildings[b].costs[t];
				Assert.Equal((cost + "", buildings[b].levels[t] + ""), (play.Text("Gold[" + b + "]"), play.Text("Level[" + b + "]")));
				// One gold short is refused with a message; the exact cost is accepted, spending
				// all of it without a message.
				sl.goldStorage = cost - 1;
				play.Do("wait 2.1", "tap UpgradeWindow " + buildings[b].method);
				Assert.Equal("Unable to level up Sire!", play.Text("DisplayWindow/text"));
				sl.goldStorage = cost;
				play.Do("wait 2.1", "tap UpgradeWindow " + buildings[b].method);
				Assert.False(play.Open("DisplayWindow"));
				Assert.Equal(0, sl.goldStorage);
			}
			Assert.Equal(4, buildings[b].tier());
			Assert.Equal("MAX", play.Text("upgrades[" + b + "]/label"));
			Assert.True(play.Object("upImages[" + b + "]").activeSelf);
			// At tier 4 the label reads MAX, and a further tap spends none of 1000 gold.
			sl.goldStorage = 1000;
			play.Do("tap UpgradeWindow " + buildings[b].method);
			Assert.Equal(1000, sl.goldStorage);
		}
		// Effects of the top tiers: decoration doubles gold per kill, tavern gives + 20 health,
		// and the scout sets the field's distance to 11.
		Assert.Equal("Gold Per Kill ( x 2 )", play.Text("UpgradeWindow/goldText"));
		Assert.Equal("More Health ( + 20 )", play.Text("healthText"));
		Assert.Equal(11, play.session.scene.rmt.distance);
	}

	[Fact]
	public void ABuildingNeedsItsHerosLevelAndThePanelFollows() {
		using var play = new Play().InCastle();
		play.sl.goldStorage = 1000;
		// The mage tower goes by hero 2's level: at 3 its first tier, which lists level 4, is
		// refused.
		play.sl.heroActors[2].level = 3;
		play.Do("tap CastleWindow OnFourthWindow", "tap UpgradeWindow upgradeMage");
		Assert.Equal(0, play.sl.upMage);
		Assert.Equal(("100", "4", "Lvl 0"), (play.Text("Gold[1]"), play.Text("Level[1]"), play.Text("upgrades[1]/label")));
		// At level 4 it is bought, and the panel moves on to the second tier's 200 gold and level
		// 8, with the tower's first image.
		play.sl.heroActors[2].level = 4;
		play.Do("wait 2.1", "tap UpgradeWindow upgradeMage");
		Assert.Equal(("200", "8", "Lvl 1"), (play.Text("Gold[1]"), play.Text("Level[1]"), play.Text("upgrades[1]/label")));
		Assert.Equal("MageTower[0]", play.Get<Image>("upImages[1]").sprite.name);

		// PullOut toggles the upgrade panel and moves its button between x 300 (open) and x 100
		// (closed). Back closes the panel as well as the window.
		play.Do("tap UpgradeWindow PullOut");
		Assert.True(play.Object("upgradeWindow").activeSelf);
		Assert.Equal(300, play.Object("pullOutButton").transform.position.x);
		play.Do("tap UpgradeWindow PullOut");
		Assert.False(play.Object("upgradeWindow").activeSelf);
		Assert.Equal(100, play.Object("pullOutButton").transform.position.x);
		play.Do("tap UpgradeWindow PullOut", "tap UpgradeWindow Back");
		Assert.False(play.Object("upgradeWindow").activeSelf);
		Assert.True(play.Open("CastleWindow"));
	}

	[Fact]
	public void AQuestIsClaimedOnceWhenItsConditionHoldsAndStaysDone() {
		using (var play = new Play().InCastle()) {
			play.Do("tap CastleWindow ShopButton", "tap SkillWindow GoalButton", "tap QuestWindow SetQuestText 0");
			Assert.Equal("Find the ever moving village and begin saving the Kingdom.", play.Text("infoText"));
			Assert.False(play.Object("claimButton").activeSelf);
			// Finding the village meets quest 0's condition; the claim button shows only after the
			// quest text is set again.
			play.sl.villageFound = 1;
			play.Do("tap QuestWindow SetQuestText 0");
			Assert.True(play.Object("claimButton").activeSelf);
			// A claim pays 10 gold once, hides the claim button and label, and fades the quest's
			// button to alpha 0.2.
			play.Do("tap QuestWindow CheckQuestClaim");
			Assert.Equal("You have gained 10 Gold Sire.", play.Text("DisplayWindow/text"));
			Assert.Equal(10, play.sl.goldStorage);
			Assert.False(play.Object("claimButton").activeSelf);
			Assert.Equal(0.2f, play.Get<Button>("questButtons[0]").image.color.a);
			Assert.False(play.Object("questButtons[0]/label").activeSelf);
			play.Do("tap QuestWindow SetQuestText 0");
			Assert.Equal("Quest Complete!", play.Text("infoText"));
			Assert.False(play.Object("claimButton").activeSelf);
			// The run is ended, so that the next Play reads the saved state from PlayerPrefs.
			play.Do("quit");
		}
		// After the 7.1-second start, Continue with the knight reloads the save: the quest stays
		// complete, and the 10 gold is still there.
		using var next = new Play(keepSave: true);
		next.Do("wait 7.1", "tap StartWindow Continue", "tap ContinueWindow KnightButton", "tap ContinueWindow StartGame",
			"tap CastleWindow ShopButton", "tap SkillWindow GoalButton", "tap QuestWindow SetQuestText 0");
		Assert.Equal("Quest Complete!", next.Text("infoText"));
		Assert.False(next.Object("questButtons[0]/done").activeSelf);
		Assert.Equal(10, next.sl.goldStorage);
	}

	[Fact]
	public void ASkillAtItsLastLevelMakesQuestTwentyClaimable() {
		using var play = new Play().InCastle();
		// Eight points and a mage tower at tier 4 take the knight's skill from 3 to 4, which makes
		// quest 19 (the twentieth) claimable for 200 gold.
		play.sl.ka.skill = 3;
		play.sl.ka.points = 8;
		play.sl.upMage = 4;
		play.sl.goldStorage = 0;
		play.Do("tap CastleWindow ShopButton", "tap SkillWindow OnHeroSelection 0", "tap SkillWindow SkillInfo",
			"tap SkillWindow SkillButton", "tap SkillWindow GoalButton", "tap QuestWindow SetQuestText 19");
		Assert.Equal(4, play.sl.ka.skill);
		Assert.True(play.Object("claimButton").activeSelf);
		play.Do("tap QuestWindow CheckQuestClaim");
		Assert.Equal(200, play.sl.goldStorage);
		Assert.True(play.sl.qa.questArray[19]);
	}

	[Fact]
	public void TheHeroSwitchShowsTheOtherActiveLivingHeroes() {
		using var play = new Play().InCastle();
		// The archress is hired and alive, and the jester is hired with no health. Only the
		// archress, slot 1, shows among the heroes that can be switched in, because the acting
		// knight is not listed.
		play.sl.aa.active = play.sl.ja.active = 1;
		play.sl.aa.health = 5;
		play.sl.ja.health = 0;
		play.Do("tap CastleWindow OnFifthWindow", "tap CampaignWindow setCampaignBattle 0");
		Assert.True(play.Open("BattleWindow"));
		Assert.Equal(new[] { false, true, false, false }, Enumerable.Range(0, 4).Select(i => play.Object("heroImages[" + i + "]").activeSelf));
	}
}
