/*
 * Runs the castle upgrade panel. Five buildings each climb from level 0 to 4, with the counters
 * kept on the SaveLoad component. A purchase spends gold from that same component once its
 * hero-level requirement is met. After each attempt, the upgrade method calls UpdateLevels, which
 * rewrites every cost, level and bonus text and swaps the building sprites to match the counters.
 * PullOut and Back slide the panel by flipping the pull-out button and moving it between its
 * starting spot and the moveArrow marker. Start must run before any upgrade method, since it
 * fetches the SaveLoad and RandomMapTest references they all use.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeWindow : GenericWindow {
	[Space]
	public GameObject upgradeWindow;
	public GameObject main;
	public GameObject game;
	public GameObject moveArrow;
	/// <summary>
	/// Found on the game object in Start; upgradeScout writes its distance.
	/// </summary>
	private RandomMapTest rmt;
	private SaveLoad sl;
	private bool start;
	/// <summary>
	/// Screen position of the pull-out button as laid out, captured in Start and used as its closed
	/// position.
	/// </summary>
	private Vector3 startArrow;

	[Space]
	[Header ("Buttons")]
	public Button pullOutButton;
	/// <summary>
	/// Indexed 0 deco, 1 mage, 2 smith, 3 tavern, 4 scout; Gold, Level and upImages follow the same
	/// order and need at least five entries.
	/// </summary>
	public Button[] upgrades;
	[Space]
	[Header ("Upgrade Images")]
	public GameObject[] upImages;
	[Space]
	public Sprite[] Decorations;
	public Sprite[] MageTower;
	public Sprite[] Blacksmith;
	public Sprite[] Tavern;
	public Sprite[] ScoutTower;
	[Space]
	[Header ("Upgrade Text")]
	public Text[] Gold;
	public Text[] Level;
	public Text goldText;
	public Text healthText;
	public Text currentStats;

	private bool upgradeWindowActive;

	private void Start() {
		sl = main.GetComponent<SaveLoad>();
		rmt = game.GetComponent<RandomMapTest>();
		UpdateLevels ();
		start = true;
		startArrow = pullOutButton.transform.position;
	}

	/// <summary>
	/// On first activation OnEnable runs before Start, while sl is still null, so the start flag
	/// holds the refresh back until Start has fetched the references.
	/// </summary>
	private void OnEnable() {
		if (start) {
			UpdateLevels ();
		}
	}

	/// <summary>
	/// Closes the panel first when the button sits right of x 150, undoing the rotation and
	/// position set by PullOut, then hands off to OnPreviousWindow either way.
	/// </summary>
	public void Back() {
		if (pullOutButton.transform.position.x >= 150) {
			pullOutButton.transform.Rotate (new Vector3 (0, 0, 180));
			pullOutButton.transform.position = startArrow;
			upgradeWindow.SetActive (false);
		}
		OnPreviousWindow ();
	}

	/// <summary>
	/// Sets all five building counters back to 0; gold is not refunded and the panel texts stay as
	/// they are until the next UpdateLevels.
	/// </summary>
	public void TempResetCastle() {
		sl.upDeco = 0;
		sl.upMage = 0;
		sl.upSmith = 0;
		sl.upTavern = 0;
		sl.upScout = 0;
	}

	/// <summary>
	/// Toggles the panel: at or left of x 150 the button counts as closed, so it flips 180 degrees,
	/// jumps to moveArrow with z 0 and shows the panel; otherwise it flips back to startArrow and
	/// hides the panel.
	/// </summary>
	public void PullOut() {
		if (pullOutButton.transform.position.x <= 150) {
			pullOutButton.transform.Rotate (new Vector3 (0, 0, 180));
			pullOutButton.transform.position = new Vector3 (moveArrow.transform.position.x, moveArrow.transform.position.y, 0);
			upgradeWindow.SetActive (true);
		} else {
			pullOutButton.transform.Rotate (new Vector3 (0, 0, 180));
			pullOutButton.transform.position = startArrow;
			upgradeWindow.SetActive (false);
		}
	}

	/// <summary>
	/// Each branch needs the current tier, enough gold and a level sum; tiers cost 150, 300, 450
	/// and 600 and need totalLevels of 4, 8, 16 and 32. For example upDeco 1, gold 320 and
	/// totalLevels 9 take the second branch, leaving tier 2 and 20 gold. Tier 4 matches no branch
	/// and always falls to the message.
	/// </summary>
	public void upgradeDeco() {
		// totalLevels is refreshed only in UpdateLevels, so this check sees the sum from the last
		// refresh.
		if (sl.upDeco == 0 && sl.goldStorage >= 150 && sl.totalLevels >= 4) {
			sl.upDeco = 1;
			sl.goldStorage -= 150;
		} else if (sl.upDeco == 1 && sl.goldStorage >= 300 && sl.totalLevels >= 8) {
			sl.upDeco = 2;
			sl.goldStorage -= 300;
		} else if (sl.upDeco == 2 && sl.goldStorage >= 450 && sl.totalLevels >= 16) {
			sl.upDeco = 3;
			sl.goldStorage -= 450;
		} else if (sl.upDeco == 3 && sl.goldStorage >= 600 && sl.totalLevels >= 32) {
			sl.upDeco = 4;
			sl.goldStorage -= 600;
		} else {
			sl.LocalMessage ("Unable to level up Sire!");
		}
		// Runs even on failure, so the panel always shows the current gold and hero levels.
		UpdateLevels ();
	}

	/// <summary>
	/// Same tier ladder as upgradeDeco, gated on heroActors[2] reaching level 4, 8, 12 and 16, with
	/// costs of 100 to 400.
	/// </summary>
	public void upgradeMage() {
		if (sl.upMage == 0 && sl.goldStorage >= 100 && sl.heroActors[2].level >= 4) {
			sl.upMage = 1;
			sl.goldStorage -= 100;
		} else if (sl.upMage == 1 && sl.goldStorage >= 200 && sl.heroActors[2].level >= 8) {
			sl.upMage = 2;
			sl.goldStorage -= 200;
		} else if (sl.upMage == 2 && sl.goldStorage >= 300 && sl.heroActors[2].level >= 12) {
			sl.upMage = 3;
			sl.goldStorage -= 300;
		} else if (sl.upMage == 3 && sl.goldStorage >= 400 && sl.heroActors[2].level >= 16) {
			sl.upMage = 4;
			sl.goldStorage -= 400;
		} else {
			sl.LocalMessage ("Unable to level up Sire!");
		}
		UpdateLevels ();
	}

	/// <summary>
	/// Gated on heroActors[0]; costs 50, 100, 200 and 300.
	/// </summary>
	public void upgradeSmith() {
		if (sl.upSmith == 0 && sl.goldStorage >= 50 && sl.heroActors[0].level >= 4) {
			sl.upSmith = 1;
			sl.goldStorage -= 50;
		} else if (sl.upSmith == 1 && sl.goldStorage >= 100 && sl.heroActors[0].level >= 8) {
			sl.upSmith = 2;
			sl.goldStorage -= 100;
		} else if (sl.upSmith == 2 && sl.goldStorage >= 200 && sl.heroActors[0].level >= 12) {
			sl.upSmith = 3;
			sl.goldStorage -= 200;
		} else if (sl.upSmith == 3 && sl.goldStorage >= 300 && sl.heroActors[0].level >= 16) {
			sl.upSmith = 4;
			sl.goldStorage -= 300;
		} else {
			sl.LocalMessage ("Unable to level up Sire!");
		}
		UpdateLevels ();
	}

	/// <summary>
	/// Gated on heroActors[3]; costs 150 to 600 in steps of 150.
	/// </summary>
	public void upgradeTavern() {
		if (sl.upTavern == 0 && sl.goldStorage >= 150 && sl.heroActors[3].level >= 4) {
			sl.upTavern = 1;
			sl.goldStorage -= 150;
		} else if (sl.upTavern == 1 && sl.goldStorage >= 300 && sl.heroActors[3].level >= 8) {
			sl.upTavern = 2;
			sl.goldStorage -= 300;
		} else if (sl.upTavern == 2 && sl.goldStorage >= 450 && sl.heroActors[3].level >= 12) {
			sl.upTavern = 3;
			sl.goldStorage -= 450;
		} else if (sl.upTavern == 3 && sl.goldStorage >= 600 && sl.heroActors[3].level >= 16) {
			sl.upTavern = 4;
			sl.goldStorage -= 600;
		} else {
			sl.LocalMessage ("Unable to level up Sire!");
		}
		// Called whether or not the purchase succeeded, before the texts refresh.
		sl.TavernHealth ();
		UpdateLevels ();
	}

	/// <summary>
	/// Gated on heroActors[1]; costs 50, 75, 100 and 150.
	/// </summary>
	public void upgradeScout() {
		if (sl.upScout == 0 && sl.goldStorage >= 50 && sl.heroActors[1].level >= 4) {
			sl.upScout = 1;
			// Distance grows by 2 per tier from a base of 3, so tiers 1 to 4 give 5, 7, 9 and 11;
			// it is written only on a successful purchase.
			rmt.distance = 3 + (sl.upScout * 2);
			sl.goldStorage -= 50;
		} else if (sl.upScout == 1 && sl.goldStorage >= 75 && sl.heroActors[1].level >= 8) {
			sl.upScout = 2;
			rmt.distance = 3 + (sl.upScout * 2);
			sl.goldStorage -= 75;
		} else if (sl.upScout == 2 && sl.goldStorage >= 100 && sl.heroActors[1].level >= 12) {
			sl.upScout = 3;
			rmt.distance = 3 + (sl.upScout * 2);
			sl.goldStorage -= 100;
		} else if (sl.upScout == 3 && sl.goldStorage >= 150 && sl.heroActors[1].level >= 16) {
			sl.upScout = 4;
			rmt.distance = 3 + (sl.upScout * 2);
			sl.goldStorage -= 150;
		} else {
			sl.LocalMessage ("Unable to level up Sire!");
		}
		UpdateLevels ();
	}

	/// <summary>
	/// Writes only to the UI, apart from totalLevels, which upgradeDeco relies on; heroActors needs
	/// at least four entries.
	/// </summary>
	private void UpdateLevels() {
		// Sum of the four hero levels, e.g. 3 + 2 + 5 + 4 gives 14.
		sl.totalLevels = sl.heroActors[0].level + sl.heroActors[1].level + sl.heroActors[2].level + sl.heroActors[3].level;

		// Shows the four hero levels one per line, then a blank line, then the gold total.
		currentStats.text = "" + sl.heroActors [0].level + "\n" + 
			sl.heroActors [1].level + "\n" + 
			sl.heroActors [2].level + "\n" +
			sl.heroActors [3].level + "\n\n" +
			sl.goldStorage + "";

		// Each building block picks its texts by its counter; a counter outside 0 to 4 matches no
		// branch and leaves the previous texts in place.
		if (sl.upDeco == 0) {
			Gold [0].text = "150";
			Level [0].text = "4";
			// Sets the first Text found on the button or its children.
			upgrades[0].GetComponentInChildren<Text> ().text = "Lvl 0";
			goldText.text = "Gold Per Kill ( x 1 )";
		}
			else if (sl.upDeco == 1) {
				Gold [0].text = "300";
				Level [0].text = "8";
				upgrades[0].GetComponentInChildren<Text> ().text = "Lvl 1";
				goldText.text = "Gold Per Kill ( x 1.25 )";
				upImages [0].GetComponent<Image> ().sprite = Decorations[0];
			}
			else if (sl.upDeco == 2) {
				Gold [0].text = "450";
				Level [0].text = "16";
				upgrades[0].GetComponentInChildren<Text> ().text = "Lvl 2";
				goldText.text = "Gold Per Kill ( x 1.5 )";
				upImages [0].GetComponent<Image> ().sprite = Decorations[1];
			}
			else if (sl.upDeco == 3) {
				Gold [0].text = "600";
				Level [0].text = "32";
				upgrades[0].GetComponentInChildren<Text> ().text = "Lvl 3";
				upImages [0].GetComponent<Image> ().sprite = Decorations[2];
				goldText.text = "Gold Per Kill ( x 1.75 )";
			}
			else if (sl.upDeco == 4) {
				// At the top tier the cost and level fields are cleared and the button reads MAX.
				Gold [0].text = "";
				Level [0].text = "";
				upgrades[0].GetComponentInChildren<Text> ().text = "MAX";
				goldText.text = "Gold Per Kill ( x 2 )";
				upImages [0].GetComponent<Image> ().sprite = Decorations[3];
			}

		if (sl.upMage == 0) {
			Gold [1].text = "100";
			Level [1].text = "4";
			upgrades[1].GetComponentInChildren<Text> ().text = "Lvl 0";
		}
			else if (sl.upMage == 1) {
				Gold [1].text = "200";
				Level [1].text = "8";
				upgrades[1].GetComponentInChildren<Text> ().text = "Lvl 1";
				upImages [1].GetComponent<Image> ().sprite = MageTower[0];
			}
			else if (sl.upMage == 2) {
				Gold [1].text = "300";
				Level [1].text = "12";
				upgrades[1].GetComponentInChildren<Text> ().text = "Lvl 2";
				upImages [1].GetComponent<Image> ().sprite = MageTower[1];
			}
			else if (sl.upMage == 3) {
				Gold [1].text = "400";
				Level [1].text = "16";
				upgrades[1].GetComponentInChildren<Text> ().text = "Lvl 3";
				upImages [1].GetComponent<Image> ().sprite = MageTower[2];
			}
			else if (sl.upMage == 4) {
				Gold [1].text = "";
				Level [1].text = "";
				upgrades[1].GetComponentInChildren<Text> ().text = "MAX";
				upImages [1].GetComponent<Image> ().sprite = MageTower[3];
			}

		if (sl.upSmith == 0) {
			Gold [2].text = "50";
			Level [2].text = "4";
			upgrades[2].GetComponentInChildren<Text> ().text = "Lvl 0";
		}
			else if (sl.upSmith == 1) {
				Gold [2].text = "100";
				Level [2].text = "8";
				upgrades[2].GetComponentInChildren<Text> ().text = "Lvl 1";
				upImages [2].GetComponent<Image> ().sprite = Blacksmith[0];
			}
			else if (sl.upSmith == 2) {
				Gold [2].text = "200";
				Level [2].text = "12";
				upgrades[2].GetComponentInChildren<Text> ().text = "Lvl 2";
				upImages [2].GetComponent<Image> ().sprite = Blacksmith[1];
			}
			else if (sl.upSmith == 3) {
				Gold [2].text = "300";
				Level [2].text = "16";
				upgrades[2].GetComponentInChildren<Text> ().text = "Lvl 3";
				upImages [2].GetComponent<Image> ().sprite = Blacksmith[2];
			}
			else if (sl.upSmith == 4) {
				Gold [2].text = "";
				Level [2].text = "";
				upgrades[2].GetComponentInChildren<Text> ().text = "MAX";
				upImages [2].GetComponent<Image> ().sprite = Blacksmith[3];
			}

		if (sl.upTavern == 0) {
			Gold [3].text = "150";
			Level [3].text = "4";
			upgrades[3].GetComponentInChildren<Text> ().text = "Lvl 0";
			healthText.text = "More Health";
		}
			else if (sl.upTavern == 1) {
				Gold [3].text = "300";
				Level [3].text = "8";
				upgrades[3].GetComponentInChildren<Text> ().text = "Lvl 1";
				upImages [3].GetComponent<Image> ().sprite = Tavern[0];
				healthText.text = "More Health ( + 5 )";
			}
			else if (sl.upTavern == 2) {
				Gold [3].text = "450";
				Level [3].text = "12";
				upgrades[3].GetComponentInChildren<Text> ().text = "Lvl 2";
				upImages [3].GetComponent<Image> ().sprite = Tavern[1];
				healthText.text = "More Health ( + 10 )";
			}
			else if (sl.upTavern == 3) {
				Gold [3].text = "600";
				Level [3].text = "16";
				upgrades[3].GetComponentInChildren<Text> ().text = "Lvl 3";
				upImages [3].GetComponent<Image> ().sprite = Tavern[2];
				healthText.text = "More Health ( + 15 )";
			}
			else if (sl.upTavern == 4) {
				Gold [3].text = "";
				Level [3].text = "";
				upgrades[3].GetComponentInChildren<Text> ().text = "MAX";
				upImages [3].GetComponent<Image> ().sprite = Tavern[3];
				healthText.text = "More Health ( + 20 )";
			}


		if (sl.upScout == 0) {
			Gold [4].text = "50";
			Level [4].text = "4";
			upgrades[4].GetComponentInChildren<Text> ().text = "Lvl 0";
		}
			else if (sl.upScout == 1) {
				Gold [4].text = "75";
				Level [4].text = "8";
				upgrades[4].GetComponentInChildren<Text> ().text = "Lvl 1";
				upImages [4].GetComponent<Image> ().sprite = ScoutTower[0];
			}
			else if (sl.upScout == 2) {
				Gold [4].text = "100";
				Level [4].text = "12";
				upgrades[4].GetComponentInChildren<Text> ().text = "Lvl 2";
				upImages [4].GetComponent<Image> ().sprite = ScoutTower[1];
			}
			else if (sl.upScout == 3) {
				Gold [4].text = "150";
				Level [4].text = "16";
				upgrades[4].GetComponentInChildren<Text> ().text = "Lvl 3";
				upImages [4].GetComponent<Image> ().sprite = ScoutTower[2];
			}
			else if (sl.upScout == 4) {
				Gold [4].text = "";
				Level [4].text = "";
				upgrades[4].GetComponentInChildren<Text> ().text = "MAX";
				upImages [4].GetComponent<Image> ().sprite = ScoutTower[3];
			}

		// Building images switch on once a tier is bought; nothing here hides them again.
		if (sl.upDeco > 0) upImages[0].SetActive (true);
		if (sl.upMage > 0) upImages[1].SetActive (true);
		if (sl.upSmith > 0) upImages[2].SetActive (true);
		if (sl.upTavern > 0) upImages[3].SetActive (true);
		if (sl.upScout > 0) upImages[4].SetActive (true);
	}
}
