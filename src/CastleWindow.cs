/*
 * Runs the castle hub: it shows stored gold, which heroes are active and bars for each hero's
 * health and magic, and it heals heroes for gold. Healing costs one gold per point: the full
 * health and magic gap when gold covers it, otherwise health alone, or as much health as the gold
 * buys. After a heal it refreshes the display, copies the current hero's values into sl.health and
 * sl.magic and saves through SaveLoad. Start must run before the enable refreshes, since it
 * fetches sl and sets updateOnce.
 */
using UnityEngine;
using UnityEngine.UI;

public class CastleWindow : GenericWindow {
	public Text stats; //updates hud
	public Text goldText;
	public GameObject main;
	public GameObject pointsButtons; //used to buy new maximums
	public GameObject[] isHeroActive; //shows active hero parts. 
	SaveLoad sl;
	int healHP; //used to update hp to max
	int healMP;//used to update mp to max
	bool updateOnce;


	
	Image content;
	[SerializeField]
	private float fillAmount; //used to display HP and MP in a bar.

	[Space]
	[Header("Hero / Weapon Images")]
	public Image[] heroes; //Fill these with all heroes and have them show depending on level using if statement. Max level set to 15
	[Space]
	public Image weaponImage; //show weapon based on hero.
	public Sprite[] weapons; //sprite based on skill
	
	[Space]
	[Header("Healing")]
	public Image[] hpBar; 
	public Image[] mpBar;

	// Use this for initialization
	void Start () {
		sl = main.GetComponent<SaveLoad> ();
		UpdateStats();
		updateOnce = true;
		ShowHero();
		SetStatBars();
	}
	
	void OnEnable(){
		if(updateOnce){
			UpdateStats();
			ShowHero();
			SetStatBars();
		}
		}



	/// <summary>
	/// Leaves for the field only when the current hero has health. With no gold, the king grants
	/// two gold per total level; otherwise the player is told to heal or switch heroes.
	/// </summary>
	public void GoToField(){ //checks if hero is dead
	if(sl.heroActors[sl.playerClass].health>0){
		OnNextWindow();
			}
	else if(sl.goldStorage<=0){
		sl.LocalMessage("Seems you have run out of money Sire! The king will spot you for now.");
		// For example, a totalLevels of 6 adds 12 gold.
		sl.goldStorage += (sl.totalLevels * 2);
		UpdateStats();
		}
	else{
		sl.LocalMessage ("Please heal or change your active hero.");
		}
	}


	public void UpdateStats(){
		goldText.text = sl.goldStorage + "";
		}

	public void ShopButton(){
		OnAnotherWindow();
		}

	public void QuickHealButton(int choice){ //healing button for when player doesnt use the shop

		// This message does not return, so a full hero still goes through the gold check and a
		// heal that costs nothing.
		if(sl.heroActors[choice].health == sl.heroActors[choice].maxHealth &&
		   sl.heroActors[choice].magic == sl.heroActors[choice].maxMagic){
			sl.LocalMessage("Your fully healed Sire...");
			}
		if(sl.goldStorage>0){
		int currentHP = sl.heroActors[choice].health; //current HP
		int maxHP = sl.heroActors[choice].maxHealth; //maximum HP
		int currentMP = sl.heroActors[choice].magic; //current MP
		int maxMP = sl.heroActors[choice].maxMagic; //maximum MP
		healHP = maxHP - currentHP; //max value - current value
		healMP = maxMP - currentMP;
		// Example: health 6/10 and magic 2/5 need 4 + 3 = 7 gold; with 10 gold both fill up and 3
		// gold is left.
		if(sl.goldStorage >= healHP + healMP){
		sl.heroActors[choice].health += healHP; //increments to max healing, does not alow overheal
		sl.heroActors[choice].magic += healMP;
		sl.goldStorage -= healHP + healMP; //subtracts added value from gold, helps when spending gold

		}

		else if(sl.goldStorage < healHP + healMP){
				if(sl.goldStorage >= healHP){
					sl.heroActors[choice].health +=healHP;
					sl.goldStorage -= healHP;
					}
							else {
								sl.heroActors[choice].health += sl.goldStorage;
								sl.goldStorage = 0;
								}

				}
			UpdateStats();
			// These bars use the values read before healing, and SetStatBars below then redraws
			// every bar from the current stats.
			hpBar[choice].fillAmount = Map (currentHP, 0f, maxHP, 0f, 1f); //update hud
			mpBar[choice].fillAmount = Map (currentMP, 0f, maxMP, 0f, 1f);//update hud
			SetStatBars();
			// sl.health and sl.magic mirror the current hero, whichever hero was healed.
			sl.health = sl.heroActors[sl.playerClass].health;
			sl.magic = sl.heroActors[sl.playerClass].magic;
			sl.SaveAllInfo();
			sl.SetAllInfo();
		// A heal that leaves any health clears the dead flag.
		if(sl.heroActors[choice].health > 0){sl.heroActors[choice].dead = false;}
		}
		else
		{sl.LocalMessage("Your out of Gold Sire!");}
		}

	/// <summary>
	/// Bar i shows hero i, so hpBar and mpBar must not be longer than heroActors.
	/// </summary>
	public void SetStatBars(){

		for(int currentHero = 0; currentHero < hpBar.Length; currentHero++){
			int hp = sl.heroActors[currentHero].health;
			int hpMax = sl.heroActors[currentHero].maxHealth;
			hpBar[currentHero].fillAmount = Map (hp, 0f, hpMax, 0f, 1f);}
		for(int currentHero = 0; currentHero < mpBar.Length; currentHero++){
			int mp = sl.heroActors[currentHero].magic;
			int mpMax = sl.heroActors[currentHero].maxMagic;
			mpBar[currentHero].fillAmount = Map (mp, 0f, mpMax, 0f, 1f);}
	}
	private float Map(float value, float inMin, float inMax, float outMin, float outMax){//used to make health bars
		// Rescales linearly: Map(6, 0, 10, 0, 1) gives 0.6, the bar fill for 6 of 10 health.
		return (value - inMin) * (outMax - outMin) / (inMax - inMin) + outMin; 
		}


		void ShowHero(){
		// This only turns parts on; a hero whose active is not 1 keeps its part as it was.
		if(sl.heroActors[0].active ==1){isHeroActive[0].SetActive(true);}
		if(sl.heroActors[1].active ==1){isHeroActive[1].SetActive(true);}
		if(sl.heroActors[2].active ==1){isHeroActive[2].SetActive(true);}
		if(sl.heroActors[3].active ==1){isHeroActive[3].SetActive(true);}
		}



	
		
}
