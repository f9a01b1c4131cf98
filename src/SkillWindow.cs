/*
 * Runs a hero management window that shows gold, hero levels, stats, weapons and skills, and lets
 * the player spend stat points, forge weapons, upgrade skills, hire heroes and pick the active
 * class. Game state lives in the SaveLoad component on main, cached in sl by Start before anything
 * is drawn. Most handlers change sl and then repaint through DisplayInfo or DisplayAllInfo.
 * currentChoice, set by OnHeroSelection, decides which hero the weapon, skill, hire and stat-text
 * methods act on, so a hero must be selected before those buttons are used. The text tables are
 * built once in Start and indexed by weapon or skill tier, which runs from 0 to 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillWindow : GenericWindow
{
	public GameObject main;
	/// <summary>
	/// Cached SaveLoad component from main. Every display and upgrade method reads or writes hero
	/// data, gold and counters through it, so it must be set before any of them run.
	/// </summary>
	SaveLoad sl;

	[Space]
	[Header("Info Objects")]
	public GameObject heroPage;
	/// <summary>
	/// One info panel per hero, indexed like sl.heroActors. OnHeroSelection shows only the panel at
	/// the chosen index.
	/// </summary>
	public GameObject[] heroInfo;
	/// <summary>
	/// One stat-point button group per hero, indexed like sl.heroActors. ShowPointButtons turns
	/// each group on only while that hero has points above 0.
	/// </summary>
	public GameObject[] pointButtons;
	/// <summary>
	/// Stat text targets. DisplayHeroInfo writes into an entry for each index up to
	/// sl.heroActors.Length, so this array needs at least that many entries.
	/// </summary>
	public Text[] statsInfo;
	/// <summary>
	/// One label per hero, indexed like sl.heroActors. DisplayInfo fills each with either "Hire" or
	/// the hero's level.
	/// </summary>
	public Text[] heroLevel;
	public Text goldText;
	public GameObject[] statNames;
	public GameObject goalWindow;
	public Text AchText;
	public Button goalButton;
	
	[Space]
	[Header("Stat Buttons")]
	public Button[] attButton;
	public Button[] magButton;
	public Button[] hpButton;

	[Space]
	[Header("Weapons / Skills")]
	public GameObject weaponSkillButtons;
	public GameObject weaponPage;
	public GameObject skillPage;
	public Button weaponUpButton;
	public Button skillUpButton;
	public Button weaponButton;
	public Button skillButton;
	public Text weaponInfo;
	public Text skillInfo;
	public Text weaponLore;
	public Text skillLore;

	[Space]
	[Header("Images")]
	public GameObject[] currentImage;
	public Image weaponImage;
	public Image skillImage;
	/// <summary>
	/// Weapon sprites for hero 0, indexed by weapon tier 0 to 4. The other three sprite arrays
	/// serve heroes 1 to 3 the same way, so each needs five entries.
	/// </summary>
	public Sprite[] kWeapons;
	public Sprite[] aWeapons;
	public Sprite[] jWeapons;
	public Sprite[] nWeapons;
	public Sprite[] skillImages;
	/// <summary>
	/// Effect object shown only when the selected hero's weapon is at tier 4. WeaponInfo also tints
	/// its Image with a colour that depends on the hero.
	/// </summary>
	public GameObject particles;

	[Space]
	[Header("Buy Hero")]
	public GameObject buyInfo;
	public Button hireButton;
	public Button buyButton;
	public Text buyText;
	public Text buyAmountText;
	public Text unlockInfoText;

	/// <summary>
	/// Set by Start so that OnEnable skips its refresh until sl exists.
	/// </summary>
	bool started;
	/// <summary>
	/// Index of the hero last picked in OnHeroSelection, from 0 to 3. The weapon, skill, hire and
	/// hero-info methods branch on it, and an index outside 0 to 3 makes them do nothing.
	/// </summary>
	int currentChoice;

	/// <summary>
	/// Per-hero text tables that InitStringArrays allocates with five slots each, one per weapon or
	/// skill tier. The k, a, j and n prefixes match heroes 0, 1, 2 and 3 in the branches of
	/// WeaponInfo and SkillInfo.
	/// </summary>
	string[] kweaponLoreText;
	string[] kweaponInfoText;
	string[] kskillInfoText;

	string[] aweaponLoreText;
	string[] aweaponInfoText;
	string[] askillInfoText;

	string[] jweaponLoreText;
	string[] jweaponInfoText;
	string[] jskillInfoText;

	string[] nweaponLoreText;
	string[] nweaponInfoText;
	string[] nskillInfoText;

	/// <summary>
	/// Four entries indexed by hero rather than by tier, because each hero's skill description does
	/// not change between upgrade levels.
	/// </summary>
	string[] skillLoreText;


	// Use this for initialization
	void Start ()
	{
		// The order matters: sl must be fetched and the text tables filled before DisplayInfo and
		// Achievments read them. started is set here so that later OnEnable calls repaint.
		sl = main.GetComponent<SaveLoad> ();
		started = true;
		InitStringArrays ();
		DisplayInfo ();
		Achievments ();
	}

	/// <summary>
	/// Unity calls OnEnable before Start on the first activation. The started check stops that
	/// first call from touching sl while it is still null, and every later reopening of the window
	/// refreshes the gold, levels and counters.
	/// </summary>
	void OnEnable ()
	{
		if (started) 
		{
			DisplayInfo ();
			Achievments ();
		}
	}

	/// <summary>
	/// Redraws the shared header: gold, one level label per hero, and the marker for the active
	/// class. Every upgrade, hire and class change calls it so the header matches sl.
	/// </summary>
	void DisplayInfo()
	{
		goldText.text = sl.goldStorage.ToString();

		// A hero with active 0 shows "Hire". Any other value shows the level, so level 3 shows
		// "Lvl 3".
		for (var i = 0; i < sl.heroActors.Length; i++) 
		{
			if (sl.heroActors[i].active == 0) 
			{
				heroLevel [i].text = "Hire";
			}
			else 
			{
				heroLevel [i].text = "Lvl " + (sl.heroActors[i].level) ;
			}
		}


		// Four is fixed here, so currentImage needs four entries. If sl.playerClass is 2, only
		// currentImage[2] stays on.
		for (var i = 0; i < 4; i++) 
		{

			if (sl.playerClass == i) 
			{
				
				currentImage [i].SetActive (true);
			}
			else 
			{
				
				currentImage [i].SetActive (false);
			}

		}

	}


	/// <summary>
	/// Switches to the weapon page for the selected hero and fills its sprite, stats and lore from
	/// the tables for its current tier. WeaponButton calls it again after a forge attempt so the
	/// page shows the new tier.
	/// </summary>
	public void WeaponInfo()
	{

		heroPage.SetActive (false);
		skillPage.SetActive (false);
		weaponPage.SetActive (true);
		weaponSkillButtons.gameObject.SetActive (false);

		// The tier is used directly as an index into five-entry arrays, so it must stay between 0
		// and 4.
		int weaponValue = sl.heroActors [currentChoice].weapon;

		// Tier 4 is the last one. The upgrade button is hidden and the particle effect is shown
		// instead, and both switch back for lower tiers.
		if (weaponValue == 4) {
			weaponUpButton.gameObject.SetActive (false);
			particles.SetActive (true);

		}
		else 
		{
			weaponUpButton.gameObject.SetActive (true);
			particles.SetActive (false);

		}

		// Each hero index selects its own sprite and text arrays plus a particle tint: yellow for
		// 0, orange for 1, purple for 2 and red for 3.
		if (currentChoice == 0) {

			weaponImage.sprite = kWeapons [weaponValue];
			weaponInfo.text = kweaponInfoText [weaponValue];
			weaponLore.text = kweaponLoreText [weaponValue];
			particles.GetComponent<Image> ().color = new Color (1f, 1f, 0f);

		}
		else if(currentChoice == 1) {

			weaponImage.sprite = aWeapons [weaponValue];
			weaponInfo.text = aweaponInfoText [weaponValue];
			weaponLore.text = aweaponLoreText [weaponValue];
			particles.GetComponent<Image> ().color = new Color (1f, .5f, 0f);

		}
		else if(currentChoice == 2) {

			weaponImage.sprite = jWeapons [weaponValue];
			weaponInfo.text = jweaponInfoText [weaponValue];
			weaponLore.text = jweaponLoreText [weaponValue];
			particles.GetComponent<Image> ().color = new Color (.5f, 0f, 1f);

		}
		else if(currentChoice == 3) {

			weaponImage.sprite = nWeapons [weaponValue];
			weaponInfo.text = nweaponInfoText [weaponValue];
			weaponLore.text = nweaponLoreText [weaponValue];
			particles.GetComponent<Image> ().color = new Color (1f, 0f, 0f);

		}

	}


	/// <summary>
	/// Switches to the skill page for the selected hero. The info text depends on the skill tier,
	/// while the image and lore depend only on the hero index. SkillButton calls it after an
	/// upgrade attempt.
	/// </summary>
	public void SkillInfo()
	{
		heroPage.SetActive (false);
		weaponPage.SetActive (false);
		skillPage.SetActive (true);
		weaponSkillButtons.gameObject.SetActive (false);

		// Like the weapon tier, the skill tier indexes five-entry tables, so it must stay between
		// 0 and 4. At 4 the upgrade button is hidden.
		int skillValue = sl.heroActors [currentChoice].skill;

		if (skillValue == 4) {
			skillUpButton.gameObject.SetActive (false);

		}
		else 
		{
			skillUpButton.gameObject.SetActive (true);
		}

		// skillImages and skillLoreText are indexed by currentChoice, so for the same hero they
		// stay the same at every tier. Only the info line changes with skillValue.
		if (currentChoice == 0) {

			skillImage.sprite = skillImages [currentChoice];
			skillInfo.text = kskillInfoText [skillValue];
			skillLore.text = skillLoreText [currentChoice];

		}
		else if(currentChoice == 1) {

			skillImage.sprite = skillImages [currentChoice];
			skillInfo.text = askillInfoText [skillValue];
			skillLore.text = skillLoreText [currentChoice];

		}
		else if(currentChoice == 2) {

			skillImage.sprite = skillImages [currentChoice];
			skillInfo.text = jskillInfoText [skillValue];
			skillLore.text = skillLoreText [currentChoice];

		}
		else if(currentChoice == 3) {

			skillImage.sprite = skillImages [currentChoice];
			skillInfo.text = nskillInfoText [skillValue];
			skillLore.text = skillLoreText [currentChoice];

		}


	}

	/// <summary>
	/// Steps back one level of navigation. From the hero page or the hire panel it returns to the
	/// goal window. From a weapon or skill page it returns to the hero page. Otherwise it leaves
	/// through the inherited OnPreviousWindow.
	/// </summary>
	public void OnBack()
	{

		// This check comes first, so if both the hero page and a weapon page were active, the goal
		// window wins.
		if (heroPage.activeInHierarchy || buyInfo.activeInHierarchy) 
		{
			heroPage.SetActive (false);
			weaponSkillButtons.SetActive (false);
			buyInfo.SetActive (false);
			goalWindow.SetActive (true);
		}
		else if (weaponPage.activeInHierarchy || skillPage.activeInHierarchy) 
		{
			// Brings back the hero page together with the weapon and skill buttons that WeaponInfo
			// and SkillInfo hid.
			weaponPage.SetActive (false);
			skillPage.SetActive (false);
			heroPage.SetActive (true);
			weaponSkillButtons.gameObject.SetActive (true);

		}
		else 
		{
			OnPreviousWindow ();
		}

	}

	/// <summary>
	/// Hands control to the inherited OnAnotherWindow call.
	/// </summary>
	public void GoalButton()
	{
		OnAnotherWindow ();
	}

	/// <summary>
	/// Entry point for picking a hero. It stores the index for the later weapon, skill and hire
	/// calls, hides the sub-pages and goal window, and then shows either that hero's page or the
	/// hire panel.
	/// </summary>
	public void OnHeroSelection(int choice)
	{
		currentChoice = choice;

		weaponPage.SetActive (false);
		skillPage.SetActive (false);
		goalWindow.SetActive (false);
		weaponButton.gameObject.SetActive (true);
		skillButton.gameObject.SetActive (true);
		// Only active 1 opens the hero page. Any other value shows buyInfo, which HireButton then
		// works with.
		if (sl.heroActors [choice].active == 1) 
		{
			buyInfo.SetActive (false);
			heroPage.SetActive (true);
			heroInfo [choice].SetActive (true);
			weaponSkillButtons.SetActive (true);

		}
		else 
		{
			heroPage.SetActive (false);
			heroInfo [choice].SetActive (false);
			weaponSkillButtons.SetActive (false);

			buyInfo.SetActive (true);
	
		}

		// Show current Choice
		for (var i = 0; i < heroInfo.Length; i++) 
		{

			// The chosen panel was already set above, so this loop only hides every other hero's
			// panel.
			if (i != choice) 
			{
				
				heroInfo [i].SetActive (false);
			}

		}


		// SHow Appropriate Buttons
		if (sl.heroActors [choice].points >= 1) {

			// points >= 1 and points > 0 mean the same for an integer. The ShowPointButtons pass
			// inside DisplayAllInfo below sets this button again, together with every other hero's
			// button.
			pointButtons [choice].SetActive (true);

		} else {

			pointButtons [choice].SetActive (false);
		}

		// Refreshes the header, the stat text or hire description for this hero, and all point
		// buttons.
		DisplayAllInfo ();

	}

	public void SetActiveHero()
	{
		// Choose new player
		sl.playerClass = currentChoice;
		// After the class is changed, the class markers must be redrawn, and DisplayInfo does
		// that.
		DisplayInfo ();
	}

	/// <summary>
	/// Builds a single text block from five lifetime counters, in a fixed order and separated by
	/// blank lines. It runs only from Start and OnEnable, so it refreshes when the window is
	/// reopened.
	/// </summary>
	void Achievments()
	{
		AchText.text = "" 
			+ sl.totalKills + "\n\n" 
			+ sl.totalDeaths + "\n\n" 
			+ sl.dungeonsEntered + "\n\n" 
			+ sl.stepsTaken + "\n\n" 
			+ sl.totalGold;
	}

	/// <summary>
	/// Spends one point to raise both ends of the hero's attack range by 1. For example, x 3 and y
	/// 5 become 4 and 6. It redraws and then calls sl.SaveAllInfo. The stat buttons reach this only
	/// while ShowPointButtons leaves them visible, which requires points above 0.
	/// </summary>
	public void UpgradeAttack(int choice)
	{
		

		// Both bounds go up together, so the gap between minimum and maximum damage does not
		// change.
		sl.heroActors [choice].attackRange.y++;
		sl.heroActors [choice].attackRange.x++;
		sl.heroActors [choice].points--;

		DisplayAllInfo ();
		sl.SaveAllInfo ();
	}

	/// <summary>
	/// Spends one point on magic. Current and max magic both rise by 1, so a hero at 4/6 goes to
	/// 5/7. It then redraws and saves, like UpgradeAttack.
	/// </summary>
	public void UpgradeMagic(int choice)
	{

		
		sl.heroActors [choice].magic += 1;
		sl.heroActors [choice].maxMagic += 1;
		sl.heroActors [choice].points--;

		DisplayAllInfo ();
		sl.SaveAllInfo ();
	}

	/// <summary>
	/// Spends one point on health. Current and max health both rise by 1, so the gap between them
	/// stays the same. It then redraws and saves.
	/// </summary>
	public void UpgradeHealth(int choice)
	{
		
		sl.heroActors [choice].health += 1;
		sl.heroActors [choice].maxHealth += 1;
		sl.heroActors [choice].points--;

		DisplayAllInfo ();
		sl.SaveAllInfo ();
	}

	/// <summary>
	/// Full repaint for the hero view: the header first, then the selected hero's stats or hire
	/// text, then the point buttons for every hero.
	/// </summary>
	void DisplayAllInfo()
	{
		DisplayInfo ();
		DisplayHeroInfo ();
		ShowPointButtons ();
	}

	/// <summary>
	/// For a hired hero it writes one multi-line stat block. For an unhired hero 1, 2 or 3 it fills
	/// the hire panel's description, price and unlock hint. Nothing is written for an unhired hero
	/// 0.
	/// </summary>
	void DisplayHeroInfo()
	{
		// Every branch below reads only this selected hero, so every statsInfo entry the loop
		// reaches gets the same block.
		var hero = sl.heroActors [currentChoice];

		for (var i = 0; i < sl.heroActors.Length; i++) 
		{
			
			if (hero.active == 1) 
			{
				// Five lines: exp over level*10, attack range with 2 added per weapon tier, magic,
				// health and unspent points. For example, level 3, x 3, y 5 and weapon 2 give
				// "/30" and "7 - 9".
				statsInfo [i].text = "" + hero.exp + " /" + (hero.level * 10) + "\n" + (hero.attackRange.x + (hero.weapon * 2)) + " - " + (hero.attackRange.y + (hero.weapon * 2)) + "\n" + hero.magic + " /" + hero.maxMagic + "\n" + hero.health + " /" + hero.maxHealth + "\n" + hero.points;

			}
			else if (hero.active == 0) 
			{
				// The prices shown here (100, 200, 300) match the gold that HireButton takes for
				// the same hero index.
				if (currentChoice == 1) 
				{
					buyText.text = "The Archress is a nimble and hard hitting creature. She uses powerful bows and power skills to defeat her enemies.";
					buyAmountText.text = "100";
					unlockInfoText.text = "*An Archress's company can only be bought after the forest Guardian is defeated.*";
				}
				else if(currentChoice == 2) 
				{
					buyText.text = "The Jester is known for his trickery and minor magic Abilities. Someday hoping to be the head magician...";
					buyAmountText.text = "200";
					unlockInfoText.text = "*Defeat the Scarecrow to unlock Jester*";
				}
				else if(currentChoice == 3) 
				{
					buyText.text = "The Necromancer is known in the lands for it's treachory and dark magic, little does the town know that he may save them.";
					buyAmountText.text = "300";
					unlockInfoText.text = "*Find necromancer skull to unlock. A nearby dungeon may contain one*";
				}
			}

		}

	}

	/// <summary>
	/// Sets each hero's point button group from that hero's own points, so it stays correct
	/// whichever hero is selected.
	/// </summary>
	void ShowPointButtons()
	{
		for (var i = 0; i < pointButtons.Length; i++) 
		{
			var value = sl.heroActors [i].points;
			if (value > 0) {
				pointButtons [i].SetActive (true);
			} else {
				pointButtons [i].SetActive (false);

			}

		}
	
	}

	/// <summary>
	/// Tries to forge the selected hero's next weapon tier. Moving from tier t to t+1 costs 50,
	/// 100, 200 or 400 gold and needs sl.upSmith of at least t+1. For example, tier 1 with 150 gold
	/// and upSmith 2 becomes tier 2 with 50 gold left. One step at most is taken per press.
	/// </summary>
	public void WeaponButton()
	{
		// Attack
		if (currentChoice == 0) {

			// The tier is copied both to the hero and to the matching sl.weapon0 to weapon3 field.
			// forgeWeapon counts every successful forge across all heroes.
			if (sl.heroActors [0].weapon == 0 && sl.goldStorage >= 50 && sl.upSmith >= 1) {

				sl.heroActors [0].weapon = 1;
				sl.weapon0 = 1;
				sl.goldStorage -= 50;
				sl.LocalMessage ("You now wield an Ice Blade!");
				sl.forgeWeapon += 1;


			} else if (sl.heroActors [0].weapon == 1 && sl.goldStorage >= 100 && sl.upSmith >= 2) {

				sl.heroActors [0].weapon = 2;
				sl.weapon0 = 2;
				sl.goldStorage -= 100;
				sl.LocalMessage ("You now wield a Phoenix Blade!");
				sl.forgeWeapon += 1;

			} else if (sl.heroActors [0].weapon == 2 && sl.goldStorage >= 200 && sl.upSmith >= 3) {

				sl.heroActors [0].weapon = 3;
				sl.weapon0 = 3;
				sl.goldStorage -= 200;
				sl.LocalMessage ("You now wield a Golden Dual Blade!");
				sl.forgeWeapon += 1;

			} else if (sl.heroActors [0].weapon == 3 && sl.goldStorage >= 400 && sl.upSmith >= 4) {

				sl.heroActors [0].weapon = 4;
				sl.weapon0 = 4;
				sl.goldStorage -= 400;
				sl.LocalMessage ("You now wield a Legendary Blade!");
				sl.forgeWeapon += 1;
				// Reaching tier 4 with any hero sets sl.legendary to 1, and the flag stays 1 after
				// later forges.
				sl.legendary = 1;

			}

			else 
			{
				
				// Reached when the tier is already 4, gold is too low, or upSmith is below the
				// next tier. Nothing is changed in that case.
				sl.LocalMessage("You cannot forge at this moment");
			}

		// AttR
		} else if (currentChoice == 1) {

			if (sl.heroActors [1].weapon == 0 && sl.goldStorage >= 50 && sl.upSmith >= 1) {

				sl.heroActors [1].weapon = 1;
				sl.weapon1 = 1;
				sl.goldStorage -= 50;
				sl.LocalMessage ("You now wield a Forest Bow!");
				sl.forgeWeapon += 1;

			} else if (sl.heroActors [1].weapon == 1 && sl.goldStorage >= 100 && sl.upSmith >= 2) {

				sl.heroActors [1].weapon = 2;
				sl.weapon1 = 2;
				sl.goldStorage -= 100;
				sl.LocalMessage ("You now wield an Ice Bow!");
				sl.forgeWeapon += 1;

			} else if (sl.heroActors [1].weapon == 2 && sl.goldStorage >= 200 && sl.upSmith >= 3) {

				sl.heroActors [1].weapon = 3;
				sl.weapon1 = 3;
				sl.goldStorage -= 200;
				sl.LocalMessage ("You now wield an Star Bow!");
				sl.forgeWeapon += 1;

			} else if (sl.heroActors [1].weapon == 3 && sl.goldStorage >= 400 && sl.upSmith >= 4) {

				sl.heroActors [1].weapon = 4;
				sl.weapon1 = 4;
				sl.goldStorage -= 400;
				sl.LocalMessage ("You now wield a Legendary Bow!");
				sl.forgeWeapon += 1;
				sl.legendary = 1;

			}

			else 
			{
				sl.LocalMessage("You cannot forge at this moment");
			}

		// MAGic
		} else if (currentChoice == 2) {

			if (sl.heroActors [2].weapon == 0 && sl.goldStorage >= 50 && sl.upSmith >= 1) {

				sl.heroActors [2].weapon = 1;
				sl.weapon2 = 1;
				sl.goldStorage -= 50;
				sl.LocalMessage ("You now wield a fire Wand!");
				sl.forgeWeapon += 1;

			} else if (sl.heroActors [2].weapon == 1 && sl.goldStorage >= 100 && sl.upSmith >= 2) {

				sl.heroActors [2].weapon = 2;
				sl.weapon2 = 2;
				sl.goldStorage -= 100;
				sl.LocalMessage ("You now wield a Shrubbery Wand!");
				sl.forgeWeapon += 1;

			} else if (sl.heroActors [2].weapon == 2 && sl.goldStorage >= 200 && sl.upSmith >= 3) {

				sl.heroActors [2].weapon = 3;
				sl.weapon2 = 3;
				sl.goldStorage -= 200;
				sl.LocalMessage ("You now wield an Epic Wand!");
				sl.forgeWeapon += 1;

			} else if (sl.heroActors [2].weapon == 3 && sl.goldStorage >= 400 && sl.upSmith >= 4) {

				sl.heroActors [2].weapon = 4;
				sl.weapon2 = 4;
				sl.goldStorage -= 400;
				sl.LocalMessage ("You now wield an Legendary Wand!");
				sl.forgeWeapon += 1;
				sl.legendary = 1;

			}

			else 
			{
				sl.LocalMessage("You cannot forge at this moment");
			}

		// Health
		} else if (currentChoice == 3) {

			if (sl.heroActors [3].weapon == 0 && sl.goldStorage >= 50 && sl.upSmith >= 1) {

				sl.heroActors [3].weapon = 1;
				sl.weapon3 = 1;
				sl.goldStorage -= 50;
				sl.LocalMessage ("You now wield an Axe!");
				sl.forgeWeapon += 1;

			} else if (sl.heroActors [3].weapon == 1 && sl.goldStorage >= 100 && sl.upSmith >= 2) {

				sl.heroActors [3].weapon = 2;
				sl.weapon3 = 2;
				sl.goldStorage -= 100;
				sl.LocalMessage ("You now wield a flail!");
				sl.forgeWeapon += 1;

			} else if (sl.heroActors [3].weapon == 2 && sl.goldStorage >= 200 && sl.upSmith >= 3) {

				sl.heroActors [3].weapon = 3;
				sl.weapon3 = 3;
				sl.goldStorage -= 200;
				sl.LocalMessage ("You now wield a Ruby Thunder Axe");
				sl.forgeWeapon += 1;
			} else if (sl.heroActors [3].weapon == 3 && sl.goldStorage >= 400 && sl.upSmith >= 4) {

				sl.heroActors [3].weapon = 4;
				sl.weapon3 = 4;
				sl.goldStorage -= 400;
				sl.LocalMessage ("You now wield a Legendary Axe!");
				sl.forgeWeapon += 1;
				sl.legendary = 1;

			}

			else 
			{
				
				sl.LocalMessage("You cannot forge at this moment");
			}
		}

		// DisplayInfo refreshes the gold after a purchase, and WeaponInfo redraws the page,
		// including hiding the upgrade button at tier 4.
		DisplayInfo ();
		WeaponInfo ();

	}

	/// <summary>
	/// Tries to raise the selected hero's skill tier by one. It pays in stat points rather than
	/// gold: 2, 4, 6 or 8 points for tiers 1 to 4, each also needing sl.upMage of at least the new
	/// tier. For example, tier 2 with 7 points and upMage 3 becomes tier 3 with 1 point left.
	/// </summary>
	public void SkillButton()
	{
		// Attack
		if (currentChoice == 0) {

			// Points spent here come from the same pool the stat upgrades use, so a skill upgrade
			// also changes which point buttons appear.
			if (sl.heroActors [0].skill == 0 && sl.heroActors [0].points >= 2 && sl.upMage >= 1) {

				sl.heroActors [0].skill = 1;
				sl.heroActors [0].points -= 2;
				skillInfo.text = kskillInfoText [1];
				sl.upSkill += 1;


			} else if (sl.heroActors [0].skill == 1 && sl.heroActors [0].points >= 4 && sl.upMage >= 2) {

				sl.heroActors [0].skill = 2;
				sl.heroActors [0].points -= 4;
				skillInfo.text = kskillInfoText [2];
				sl.upSkill += 1;


			} else if (sl.heroActors [0].skill == 2 && sl.heroActors [0].points >= 6 && sl.upMage >= 3) {

				sl.heroActors [0].skill = 3;
				sl.heroActors [0].points -= 6;
				skillInfo.text = kskillInfoText [3];
				sl.upSkill += 1;

			} else if (sl.heroActors [0].skill == 3 && sl.heroActors [0].points >= 8 && sl.upMage >= 4) {

				sl.heroActors [0].skill = 4;
				sl.heroActors [0].points -= 8;
				skillInfo.text = kskillInfoText [4];
				sl.upSkill += 1;
				// Reaching tier 4 with any hero sets sl.maxSkill to 1. sl.upSkill counts every
				// successful skill upgrade.
				sl.maxSkill = 1;


			}

			else 
			{
				// Shown when the skill is maxed, points fall short, or upMage is too low. The hero
				// is left unchanged.
				sl.LocalMessage("You cannot upgrade at this moment");
			}

			// AttR
		} else if (currentChoice == 1) {

			if (sl.heroActors [1].skill == 0 && sl.heroActors [1].points >= 2 && sl.upMage >= 1) {

				sl.heroActors [1].skill = 1;
				sl.heroActors [1].points -= 2;
				skillInfo.text = askillInfoText [1];
				sl.upSkill += 1;


			} else if (sl.heroActors [1].skill == 1 && sl.heroActors [1].points >= 4 && sl.upMage >= 2) {

				sl.heroActors [1].skill = 2;
				sl.heroActors [1].points -= 4;
				skillInfo.text = askillInfoText [2];
				sl.upSkill += 1;


			} else if (sl.heroActors [1].skill == 2 && sl.heroActors [1].points >= 6 && sl.upMage >= 3) {

				sl.heroActors [1].skill = 3;
				sl.heroActors [1].points -= 6;
				skillInfo.text = askillInfoText [3];
				sl.upSkill += 1;

			} else if (sl.heroActors [1].skill == 3 && sl.heroActors [1].points >= 8 && sl.upMage >= 4) {

				sl.heroActors [1].skill = 4;
				sl.heroActors [1].points -= 8;
				skillInfo.text = askillInfoText [4];
				sl.upSkill += 1;
				sl.maxSkill = 1;


			}

			else 
			{
				sl.LocalMessage("You cannot upgrade at this moment");
			}

			// MAGic
		} else if (currentChoice == 2) {

			if (sl.heroActors [2].skill == 0 && sl.heroActors [2].points >= 2 && sl.upMage >= 1) {

				sl.heroActors [2].skill = 1;
				sl.heroActors [2].points -= 2;
				skillInfo.text = jskillInfoText [1];
				sl.upSkill += 1;


			} else if (sl.heroActors [2].skill == 1 && sl.heroActors [2].points >= 4 && sl.upMage >= 2) {

				sl.heroActors [2].skill = 2;
				sl.heroActors [2].points -= 4;
				skillInfo.text = jskillInfoText [2];
				sl.upSkill += 1;


			} else if (sl.heroActors [2].skill == 2 && sl.heroActors [2].points >= 6 && sl.upMage >= 3) {

				sl.heroActors [2].skill = 3;
				sl.heroActors [2].points -= 6;
				skillInfo.text = jskillInfoText [3];
				sl.upSkill += 1;

			} else if (sl.heroActors [2].skill == 3 && sl.heroActors [2].points >= 8 && sl.upMage >= 4) {

				sl.heroActors [2].skill = 4;
				sl.heroActors [2].points -= 8;
				skillInfo.text = jskillInfoText [4];
				sl.upSkill += 1;
				sl.maxSkill = 1;


			}

			else 
			{
				sl.LocalMessage("You cannot upgrade at this moment");
			}

			// Health
		} else if (currentChoice == 3) {

				if (sl.heroActors [3].skill == 0 && sl.heroActors [3].points >= 2 && sl.upMage >= 1) {

					sl.heroActors [3].skill = 1;
					sl.heroActors [3].points -= 2;
					skillInfo.text = nskillInfoText [1];
					sl.upSkill += 1;


				} else if (sl.heroActors [3].skill == 1 && sl.heroActors [3].points >= 4 && sl.upMage >= 2) {

					sl.heroActors [3].skill = 2;
					sl.heroActors [3].points -= 4;
					skillInfo.text = nskillInfoText [2];
					sl.upSkill += 1;


				} else if (sl.heroActors [3].skill == 2 && sl.heroActors [3].points >= 6 && sl.upMage >= 3) {

					sl.heroActors [3].skill = 3;
					sl.heroActors [3].points -= 6;
					skillInfo.text = nskillInfoText [3];
					sl.upSkill += 1;

				} else if (sl.heroActors [3].skill == 3 && sl.heroActors [3].points >= 8 && sl.upMage >= 4) {

					sl.heroActors [3].skill = 4;
					sl.heroActors [3].points -= 8;
					skillInfo.text = nskillInfoText [4];
					sl.upSkill += 1;
					sl.maxSkill = 1;


				} else 
				{
					sl.LocalMessage ("You cannot upgrade at this moment");
				}
		}

		// DisplayAllInfo updates the remaining points and their buttons, and then SkillInfo
		// redraws the skill page for the new tier.
		DisplayAllInfo ();
		SkillInfo ();

	}

	/// <summary>
	/// Hires the selected hero if it meets that hero's gold and progress requirement. On success it
	/// takes the gold, marks the hero active, stores a PlayerPrefs flag, hides the hire panel, sets
	/// new stats at level 1, and calls sl.SaveAllInfo. Hero 0 has no branch here.
	/// </summary>
	public void HireButton()
	{

		if (currentChoice == 1) 
		{
			// Hero 1 needs 100 gold and sl.campaign of at least 10.
			if (sl.goldStorage >= 100 && sl.campaign >= 10) 
			{
				sl.goldStorage -= 100;
				sl.heroActors [1].active = 1;
				// Writes the integer 1 under the key "Continue1" in Unity's PlayerPrefs. Heroes 2
				// and 3 use "Continue2" and "Continue3".
				PlayerPrefs.SetInt ("Continue1", 1);
				buyInfo.SetActive (false);
				sl.SetNewStats (1);
				// level is assigned after SetNewStats, so the hired hero ends at level 1 whatever
				// that call leaves in it.
				sl.heroActors [1].level = 1;
				sl.LocalMessage ("Welcome to the party, Archress!");
				sl.SaveAllInfo ();
			} 
			else 
			{
				sl.LocalMessage ("Requirements not fullfilled...");
			}
		}
		else 
		{
			if(currentChoice == 2) 
			{
				// Hero 2 uses a strict comparison, so campaign must be 23 or more. A campaign of
				// exactly 22 is not enough.
				if (sl.goldStorage >= 200 && sl.campaign > 22) 
				{
					sl.goldStorage -= 200;
					sl.heroActors [2].active = 1;
					PlayerPrefs.SetInt ("Continue2", 1);
					buyInfo.SetActive (false);
					sl.SetNewStats (2);
					sl.heroActors [2].level = 1;
					sl.LocalMessage ("Welcome to the party, Jester!");
					sl.SaveAllInfo ();
				} 
				else 
				{
					sl.LocalMessage ("Requirements not fullfilled...");
				}
			}
			else 
			{
				if(currentChoice == 3) 
				{
					// Hero 3 is gated by sl.necroSkull being exactly 1, together with 300 gold.
					if (sl.goldStorage >= 300 && sl.necroSkull == 1) 
					{
						sl.goldStorage -= 300;
						sl.heroActors [3].active = 1;
						PlayerPrefs.SetInt ("Continue3", 1);
						buyInfo.SetActive (false);
						sl.SetNewStats (3);
						sl.heroActors [3].level = 1;
						sl.LocalMessage ("Welcome to the party... Necromancer!");
						sl.SaveAllInfo ();
					} 
					else 
					{
						sl.LocalMessage ("Requirements not fullfilled...");
					}
				}
			}
		}

		// Runs whether or not the hire worked. On success, the header shows the new level, and the
		// hero-info pass builds the stat block because active is now 1.
		DisplayAllInfo ();
	}

	public void BuyButton()
	{

	}


	/// <summary>
	/// Allocates the tier tables with five slots each, for tiers 0 to 4, and the per-hero skill
	/// lore with four slots, for hero indices 0 to 3. It then fills them. It runs once from Start,
	/// before any page can index them.
	/// </summary>
	void InitStringArrays()
	{

		// Fighter 
		kweaponInfoText = new string[5];
		kweaponLoreText = new string[5];
		kskillInfoText = new string[5];

		// Ranger 
		aweaponInfoText = new string[5];
		aweaponLoreText = new string[5];
		askillInfoText = new string[5];

		// Mage
		jweaponInfoText = new string[5];
		jweaponLoreText = new string[5];
		jskillInfoText = new string[5];

		// Healer
		nweaponInfoText = new string[5];
		nweaponLoreText = new string[5];
		nskillInfoText = new string[5];

		skillLoreText = new string[4];

		SetStringArrays ();

	}

	/// <summary>
	/// Fills every table. Each weapon or skill entry describes that tier and the cost of moving to
	/// the next one, which matches the checks in WeaponButton and SkillButton. The tier-4 entries
	/// show max level instead of a cost.
	/// </summary>
	void SetStringArrays()
	{

		// The "+2 per tier" attack shown here matches the weapon*2 added to the attack range in
		// DisplayHeroInfo.
		kweaponInfoText [0] = "Attack : + 0 \nForge : 50 Gold \n(BlackSmith Lvl1)";
		kweaponInfoText [1] = "Attack : + 2 \nForge : 100 Gold \n(BlackSmith Lvl2)";
		kweaponInfoText [2] = "Attack : + 4 \nForge : 200 Gold \n(BlackSmith Lvl3)";
		kweaponInfoText [3] = "Attack : + 6 \nForge : 400 Gold \n(BlackSmith Lvl4)";
		kweaponInfoText [4] = "Attack : + 8 \nMax Level";

		kweaponLoreText [0] = "Some wonder if a Knight wielding a squire's sword can be considered a Knight at all.";
		kweaponLoreText [1] = "An ice sword can be useful... if you were playing a game with element attributes!";
		kweaponLoreText [2] = "7 years as a squire and another 7 to be a Knight, you're very close to being Knighted sire.";
		kweaponLoreText [3] = "The final blow to an enemy was known as the 'Coup de Grace'. No golden swords necessary.";
		kweaponLoreText [4] = "I hope the golden flakes aren't real gold, It was hard enough to save for this upgrade. ";

		// The point costs and MageTower levels in these lines match the points and upMage checks
		// in SkillButton for the same tier.
		kskillInfoText [0] = "Turn Count : 1 \n MP Cost : 1 \nUpgrade : 2 Points \n (MageTower Lvl 1)";
		kskillInfoText [1] = "Turn Count : 2 \n MP Cost : 3 \nUpgrade : 4 Points \n (MageTower Lvl 2)";
		kskillInfoText [2] = "Turn Count : 3 \n MP Cost : 4 \nUpgrade : 6 Points \n (MageTower Lvl 3)";
		kskillInfoText [3] = "Turn Count : 4 \n MP Cost : 6 \nUpgrade : 8 Points \n (MageTower Lvl 4)";
		kskillInfoText [4] = "Turn Count : 5 \n MP Cost : 7 \n MAX Level";



	
		aweaponInfoText [0] = "Attack : + 0 \nForge : 50 Gold \n(BlackSmith Lvl1)";
		aweaponInfoText [1] = "Attack : + 2 \nForge : 100 Gold \n(BlackSmith Lvl2)";
		aweaponInfoText [2] = "Attack : + 4 \nForge : 200 Gold \n(BlackSmith Lvl3)";
		aweaponInfoText [3] = "Attack : + 6 \nForge : 400 Gold \n(BlackSmith Lvl4)";
		aweaponInfoText [4] = "Attack : + 8 \nMax Level";

		aweaponLoreText [0] = "A curved wooden stick with string attached... hardly better than a slingshot.";
		aweaponLoreText [1] = "Training grounds for Archers were called 'The Butts'... 'but' you're barely an archer.";
		aweaponLoreText [2] = "Archery practice was required on Sundays, you have obviously been missing church.";
		aweaponLoreText [3] = "Who needs good arrows when you have an amazing LongBow. Over 200lbs of Pressure baby!";
		aweaponLoreText [4] = "A powerful forest bow WITH star power! Wait... wrong game.";

		askillInfoText [0] = "Damage : x1.25 \n MP Cost : 2 \nUpgrade : 2 Points \n (MageTower Lvl 1)";
		askillInfoText [1] = "Damage : x1.35 \n MP Cost : 4 \nUpgrade : 4 Points \n (MageTower Lvl 2)";
		askillInfoText [2] = "Damage : x1.5 \n MP Cost : 5 \nUpgrade : 6 Points \n (MageTower Lvl 3)";
		askillInfoText [3] = "Damage : x1.75 \n MP Cost : 6 \nUpgrade : 8 Points \n (MageTower Lvl 4)";
		askillInfoText [4] = "Damage : x2 \n MP Cost : 7 \n MAX Level";




		jweaponInfoText [0] = "Attack : + 0 \nForge : 50 Gold \n(BlackSmith Lvl1)";
		jweaponInfoText [1] = "Attack : + 2 \nForge : 100 Gold \n(BlackSmith Lvl2)";
		jweaponInfoText [2] = "Attack : + 4 \nForge : 200 Gold \n(BlackSmith Lvl3)";
		jweaponInfoText [3] = "Attack : + 6 \nForge : 400 Gold \n(BlackSmith Lvl4)";
		jweaponInfoText [4] = "Attack : + 8 \nMax Level";

		jweaponLoreText [0] = "Your weapon is known as a 'Bauble', which is normally adorned by an inflated animal bladder.";
		jweaponLoreText [1] = "Someday you will be more than a fool, keep practicing and perhaps you will prove magic real.";
		jweaponLoreText [2] = "Your tricks are being noticed! With this new Bauble, people are taking a jokster seriously... seriously?";
		jweaponLoreText [3] = "Promoted to Head Magician huh? I'd like to know who forges these things for you.";
		jweaponLoreText [4] = "You'd think there would be an On/Off switch for these particles...";

		jskillInfoText [0] = "Turn Count : 1 \n MP Cost : 3 \nUpgrade : 2 Points \n (MageTower Lvl 1)";
		jskillInfoText [1] = "Turn Count : 2 \n MP Cost : 5 \nUpgrade : 4 Points \n (MageTower Lvl 2)";
		jskillInfoText [2] = "Turn Count : 3 \n MP Cost : 6 \nUpgrade : 6 Points \n (MageTower Lvl 3)";
		jskillInfoText [3] = "Turn Count : 4 \n MP Cost : 8 \nUpgrade : 8 Points \n (MageTower Lvl 4)";
		jskillInfoText [4] = "Turn Count : 5 \n MP Cost : 9 \n Max Level";




		nweaponInfoText [0] = "Attack : + 0 \nForge : 50 Gold \n(BlackSmith Lvl1)";
		nweaponInfoText [1] = "Attack : + 2 \nForge : 100 Gold \n(BlackSmith Lvl2)";
		nweaponInfoText [2] = "Attack : + 4 \nForge : 200 Gold \n(BlackSmith Lvl3)";
		nweaponInfoText [3] = "Attack : + 6 \nForge : 400 Gold \n(BlackSmith Lvl4)";
		nweaponInfoText [4] = "Attack : + 8 \nMax Level";

		nweaponLoreText [0] = "You wonder how you made the team, then you realize you can raise the dead and have a mace";
		nweaponLoreText [1] = "Now you have an axe and mace in one? Who needs Necromancy... just kidding you do.";
		nweaponLoreText [2] = "Your flail is a great offensive weapon, good thing you have a great starting health.";
		nweaponLoreText [3] = "They still look at you crosseyed but nobody dares challenge you. Necromancer with a Ruby Axe? No way.";
		nweaponLoreText [4] = "Ruby Axe with a Flame Attribute! Just kidding, no elements yet. Stay tuned for #2.";

		nskillInfoText [0] = "Turn Count : 1 \n MP Cost : 2 \nUpgrade : 2 Points \n (MageTower Lvl 1)";
		nskillInfoText [1] = "Turn Count : 2 \n MP Cost : 4 \nUpgrade : 4 Points \n (MageTower Lvl 2)";
		nskillInfoText [2] = "Turn Count : 3 \n MP Cost : 5 \nUpgrade : 6 Points \n (MageTower Lvl 3)";
		nskillInfoText [3] = "Turn Count : 4 \n MP Cost : 7 \nUpgrade : 8 Points \n (MageTower Lvl 4)";
		nskillInfoText [4] = "Turn Count : 5 \n MP Cost : 8 \n MAX Level";



		// Indexed by hero in SkillInfo, so the order of these four entries must match hero indices
		// 0 to 3.
		skillLoreText [0] = "Knights Honor - The Knight takes his honor seriously. While active he will absorb all damage at a fraction of it's power.";
		skillLoreText [1] = "Arrow Volley - Fire multiple arrows at once causing massive damage. Power increases with each skill level. 'Let it rain!'";
		skillLoreText [2] = "Poison - It's cliche' to poison the King, instead use it to damage your enemies over time. Damage Proportionate to Level. ";
		skillLoreText [3] = "Fear - 'Flight or Fight' Frightening your enemy is not only fun, but also makes them easier to hit. Damage is multiplied.";



	}

}
