/*
 * Runs a turn-based battle of the current hero (sl.heroActors[sl.playerClass]) against the monster
 * that RandomMapTest holds (rmt.tempActor). The hero attacks, with the weapon's two a tier on top
 * of the attack range, or uses the skill of his class for the magic that SkillWindow's texts give.
 * The monster answers, if alive: the armed poison hurts it, then it strikes, at half while the
 * Knight's Defend is armed, and each armed skill's turn count goes down. A win pays gold times the
 * decoration tier's multiplier, exp with level-ups and a kill, and unlocks the next stage, if
 * there is one, when won at the campaign's current one; a loss leaves the hero dead. Either way the
 * game is saved and the battle goes on to the campaign map (next window), the field (previous) or
 * the castle (another).
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleWindow : GenericWindow {
	public GameObject main;
	public GameObject game;
	public CampaignWindow campaign;
	public Text messageText;
	public StatsWindow stats;
	public ShakeManager shake;
	[Header("Skills")]
	public GenericBattleAction[] skills; //Defend, Volley, Poison, Fear: one per hero, in hero order

	//Per hero slot, armed by the skills
	[HideInInspector]
	public int[] tempDamage = new int[4];
	[HideInInspector]
	public int[] tempSkillTurnCount = new int[4];
	[HideInInspector]
	public bool[] tempSkillActive = new bool[4];

	//MP cost per hero and skill level, as SkillWindow's skill texts give it
	int[][] skillCost = {
		new int[] {1, 3, 4, 6, 7},
		new int[] {2, 4, 5, 6, 7},
		new int[] {3, 5, 6, 8, 9},
		new int[] {2, 4, 5, 7, 8}
	};
	//Gold per kill by decoration tier, as UpgradeWindow shows it
	float[] goldMultiplier = {1f, 1.25f, 1.5f, 1.75f, 2f};
	SaveLoad sl;
	RandomMapTest rmt;

	protected override void Awake(){
		base.Awake ();
		sl = main.GetComponent<SaveLoad> ();
		rmt = game.GetComponent<RandomMapTest> ();
	}

	void OnEnable(){
		for (int i = 0; i < 4; i++) {
			tempDamage [i] = 0;
			tempSkillTurnCount [i] = 0;
			tempSkillActive [i] = false;
		}
		messageText.text = rmt.tempActor.name + " wants to fight!";
		stats.UpdateStats ();
	}

	public void Attack(){
		Actor hero = sl.heroActors [sl.playerClass];
		Actor monster = rmt.tempActor;
		int bonus = hero.weapon * 2;
		int damage = Random.Range ((int)hero.attackRange.x + bonus, (int)hero.attackRange.y + bonus + 1);
		monster.DecreaseHealth (damage);
		string message = hero.name + " attacks " + monster.name + ". ";
		if (damage > 0) {message += monster.name + " loses " + damage + " hp.";}
		else {message += hero.name + " misses!";}
		MonsterTurn (hero, monster, message, damage > 0);
	}

	public void Skill(){
		Actor hero = sl.heroActors [sl.playerClass];
		Actor monster = rmt.tempActor;
		int cost = skillCost [sl.playerClass] [hero.skill];
		if (hero.magic < cost) {
			messageText.text = "Not enough magic! " + hero.name + " needs " + cost + " MP.";
			return;
		}
		hero.magic -= cost;
		int health = monster.health;
		skills [sl.playerClass].Action (hero, monster);
		MonsterTurn (hero, monster, skills [sl.playerClass].ToString (), monster.health < health);
	}

	void MonsterTurn(Actor hero, Actor monster, string message, bool hit){
		if (monster.alive && tempSkillActive [2]) {
			monster.DecreaseHealth (tempDamage [2]);
			message += "\n" + monster.name + " loses " + tempDamage [2] + " hp to poison.";
			hit = true;
		}
		if (monster.alive) {
			int damage = Random.Range ((int)monster.attackRange.x, (int)monster.attackRange.y + 1);
			if (tempSkillActive [0]) {damage /= 2;}
			hero.DecreaseHealth (damage);
			message += "\n" + monster.name + " strikes " + hero.name + " for " + damage + " hp.";
		}
		for (int i = 0; i < 4; i++) {
			if (tempSkillActive [i] && --tempSkillTurnCount [i] <= 0) {tempSkillActive [i] = false;}
		}
		if (hit) {shake.Shake (rmt.monsterImage.rectTransform);}
		messageText.text = message;
		stats.UpdateStats ();

		if (!monster.alive) {Victory (hero, monster);}
		else if (!hero.alive) {Defeat (hero);}
	}

	void Victory(Actor hero, Actor monster){
		int gold = (int)(monster.gold * goldMultiplier [sl.upDeco]);
		string message = monster.name + " is defeated! You gain " + gold + " gold and " + monster.exp + " exp.";
		sl.goldStorage += gold;
		sl.totalGold += gold;
		sl.totalKills++;
		hero.exp += monster.exp;
		while (hero.level > 0 && hero.exp >= hero.level * 10) {
			hero.exp -= hero.level * 10;
			hero.level++;
			hero.points++;
			message += "\n" + hero.name + " reaches level " + hero.level + "!";
		}
		bool campaignBattle = campaign.campaignActive;
		if (campaignBattle && campaign.currentCampaign == sl.campaign && sl.campaign < campaign.campaignButtons.Length - 1) {sl.campaign++;}
		campaign.campaignActive = false;
		sl.SaveAllInfo ();
		if (campaignBattle) {OnNextWindow ();}
		else {OnPreviousWindow ();}
		sl.LocalMessage (message);
	}

	void Defeat(Actor hero){
		hero.dead = true;
		sl.totalDeaths++;
		sl.PlayerDeath ();
		campaign.campaignActive = false;
		sl.SaveAllInfo ();
		OnAnotherWindow ();
		sl.LocalMessage (hero.name + " has fallen... Heal at the castle, Sire.");
	}
}
