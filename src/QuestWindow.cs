/*
 * Quest board for 25 achievement quests, backed by SaveLoad counters and the bool flags in
 * questActor.questArray. Picking a quest shows its text and, if its condition is met and it is not
 * done yet, a claim button. Claiming pays gold into goldStorage, sets the flag and refreshes the
 * buttons. Completed quests are faded and lose their first two child objects whenever the window
 * starts or is re-enabled. Quest index i pairs questButtons[i], questArray[i] and questInfo[i].
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class QuestWindow : GenericWindow {
    public GameObject main;
    private SaveLoad sl;
    public GameObject infoBorder;
    public Text infoText;
    /// <summary>
    /// Shown only by ShowQuestClaim when a quest's condition is met. It is hidden again by
    /// claiming, by OnMoveRect, or by selecting a completed quest.
    /// </summary>
    public Button claimButton;

    //Quest Button Array
    public Button[] questButtons;

    /// <summary>
    /// Holds the completion flags. This window reads them to draw the buttons and writes them when
    /// a quest is claimed.
    /// </summary>
    public Actor questActor;

    /// <summary>
    /// Texts for quests 0 to 24, plus index 25 for the completed message.
    /// </summary>
    private string[] questInfo;
  
    /// <summary>
    /// Set at the end of Start so that OnEnable, which Unity calls before Start on the first
    /// enable, skips the refresh Start already performs.
    /// </summary>
    private bool started;
    /// <summary>
    /// Index of the quest last picked by SetQuestText. It is -1 until then, which matches no quest
    /// in CheckQuestClaim.
    /// </summary>
    private int currentButton = -1;
    // Use this for initialization
    
   

	void Start () {
        // SaveLoad on main supplies every counter the quest conditions read and receives the gold
        // from claims.
        sl = main.GetComponent<SaveLoad>();
        infoText.text = string.Empty;
        // questInfo must be filled before any SetQuestText call, because that call indexes it.
        InitArrays();
        QuestComplete();
       started = true;
  
    }

    private void OnEnable() {
        if (started) {
            // Clears text left from the last visit and fades any quests claimed since then.
            infoText.text = string.Empty;
            QuestComplete();
        }
    }
// Update is called once per frame
void Update () {
		
	}

    public void OnBack() {
        OnPreviousWindow();
    }

    /// <summary>
    /// Takes a quest index and stores it for CheckQuestClaim. It then shows the quest text and lets
    /// ShowQuestClaim decide on the claim button, which may replace the text.
    /// </summary>
    public void SetQuestText(int button) {
        currentButton = button;
        infoBorder.SetActive(true);
        // The index goes straight into questInfo, so only 0 to 25 are valid here.
        infoText.text = questInfo[button];

        ShowQuestClaim();
    }

    public void CheckQuestButton() {
        for (int x = 0; x < questButtons.Length; x++) {
        }
    }

    /// <summary>
    /// Hides the info panel and claim button together. Apart from claiming or picking a completed
    /// quest, this is the only way here to hide a claim button left showing by an earlier
    /// selection.
    /// </summary>
    public void OnMoveRect() {
        infoBorder.SetActive(false);
        claimButton.gameObject.SetActive(false);
    }

    // Init the Arrays
    void InitArrays() {
        // 26 slots: 25 quest texts and the completed message at index 25.
        questInfo = new string[26];
        QuestInfoArrays();
    }

    void QuestComplete() {
        // Only completed quests are touched, and nothing here restores an unfaded look.
        for (int x = 0; x < questButtons.Length; x++) {
            if (questActor.questArray[x] == true) {
                // White at 20% alpha leaves the button image faint.
                questButtons[x].image.color = new Color(1,1,1,.2f);
                // Hides the first two children of the button, so each quest button needs at least
                // two.
                questButtons[x].transform.GetChild(0).gameObject.SetActive(false);
                questButtons[x].transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }

    private void ShowQuestClaim() {
        // Each branch pairs one index with its condition, mixing strict and inclusive tests.
        // CheckQuestClaim repeats the same pairs, so a change to one must be made in both.
        if (questActor.questArray[currentButton] == false) {
            //Quest 1
            if (currentButton == 0 && sl.villageFound == 1) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 2
            else if (currentButton == 1 && sl.campaign > 10) {
                // Campaign quests use strict comparisons: campaign 10 does not unlock quest index
                // 1, but 11 does.
                claimButton.gameObject.SetActive(true);
            }
            //Quest 3
            else if (currentButton == 2 && sl.campaign > 22) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 4
            else if (currentButton == 3 && sl.campaign > 33) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 5
            else if (currentButton == 4 && sl.campaign > 44) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 6
            else if (currentButton == 5 && sl.totalKills >= 15) {
                // Kill quests are inclusive, so exactly 15 kills qualifies.
                claimButton.gameObject.SetActive(true);
            }
            //Quest 7
            else if (currentButton == 6 && sl.totalKills >= 50) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 8
            else if (currentButton == 7 && sl.totalKills >= 200) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 9
            else if (currentButton == 8 && sl.totalKills >= 500) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 10
            else if (currentButton == 9 && sl.totalKills >= 2000) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 11
            else if (currentButton == 10 && sl.forgeWeapon >= 1) {
                // The forgeWeapon thresholds 1, 3, 6 and 8 are inclusive, and so are the upSkill
                // ones.
                claimButton.gameObject.SetActive(true);
            }
            //Quest 12
            else if (currentButton == 11 && sl.forgeWeapon >= 3) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 13
            else if (currentButton == 12 && sl.forgeWeapon >= 6) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 14
            else if (currentButton == 13 && sl.forgeWeapon >= 8) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 15
            else if (currentButton == 14 && sl.legendary == 1) {
                // legendary, maxSkill, necroSkull and villageFound must equal exactly 1. Any other
                // value leaves the claim hidden.
                claimButton.gameObject.SetActive(true);
            }
            //Quest 16
            else if (currentButton == 15 && sl.upSkill >= 1) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 17
            else if (currentButton == 16 && sl.upSkill >= 3) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 18
            else if (currentButton == 17 && sl.upSkill >= 6) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 19
            else if (currentButton == 18 && sl.upSkill >= 8) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 20
            else if (currentButton == 19 && sl.maxSkill == 1) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 21
            else if (currentButton == 20 && sl.dungeonsEntered >= 100) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 22
            else if (currentButton == 21 && sl.totalDeaths >= 5) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 23
            else if (currentButton == 22 && sl.totalGold >= 1000) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 24
            else if (currentButton == 23 && sl.necroSkull == 1) {
                claimButton.gameObject.SetActive(true);
            }
            //Quest 25
            else if (currentButton == 24 && sl.stepsTaken >= 5000) {
                claimButton.gameObject.SetActive(true);
            }
        }
        else if (questActor.questArray[currentButton] == true) {
            // A finished quest shows the completed message instead of its description and hides
            // the claim button.
            infoText.text = questInfo[25];
            claimButton.gameObject.SetActive(false);
        }
    }
    //Claim check
    public void CheckQuestClaim() {
        //Quest 1
        if (currentButton == 0 && sl.villageFound == 1) {
            // Each claim adds to goldStorage, sets the quest flag so ShowQuestClaim treats the
            // quest as finished, and posts a matching message.
            sl.goldStorage += 10;
            questActor.questArray[0] = true;
            sl.LocalMessage("You have gained 10 Gold Sire.");
        }
        //Quest 2
        else if (currentButton == 1 && sl.campaign > 10) {
            sl.goldStorage += 30;
            questActor.questArray[1] = true;
            sl.LocalMessage("You have gained 30 Gold Sire.");
        }
        //Quest 3
        else if (currentButton == 2 && sl.campaign > 22) {
            sl.goldStorage += 50;
            questActor.questArray[2] = true;
            sl.LocalMessage("You have gained 50 Gold Sire.");
        }
        //Quest 4
        else if (currentButton == 3 && sl.campaign > 33) {
            sl.goldStorage += 100;
            questActor.questArray[3] = true;
            sl.LocalMessage("You have gained 100 Gold Sire.");
        }
        //Quest 5
        else if (currentButton == 4 && sl.campaign > 44) {
            sl.goldStorage += 200;
            questActor.questArray[4] = true;
            sl.LocalMessage("You have gained 200 Gold Sire.");
        }
        //Quest 6
        else if (currentButton == 5 && sl.totalKills >= 15) {
            // The kill, forge and skill groups repeat the campaign ladder of 10, 30, 50, 100 and
            // 200 gold. The last five quests pay 50, 25, 100, 75 and 125.
            sl.goldStorage += 10;
            questActor.questArray[5] = true;
            sl.LocalMessage("You have gained 10 Gold Sire.");
        }
        //Quest 7
        else if (currentButton == 6 && sl.totalKills >= 50) {
            sl.goldStorage += 30;
            questActor.questArray[6] = true;
            sl.LocalMessage("You have gained 30 Gold Sire.");
        }
        //Quest 8
        else if (currentButton == 7 && sl.totalKills >= 200) {
            sl.goldStorage += 50;
            questActor.questArray[7] = true;
            sl.LocalMessage("You have gained 50 Gold Sire.");
        }
        //Quest 9
        else if (currentButton == 8 && sl.totalKills >= 500) {
            sl.goldStorage += 100;
            questActor.questArray[8] = true;
            sl.LocalMessage("You have gained 100 Gold Sire.");
        }
        //Quest 10
        else if (currentButton == 9 && sl.totalKills >= 2000) {
            sl.goldStorage += 200;
            questActor.questArray[9] = true;
            sl.LocalMessage("You have gained 200 Gold Sire.");
        }
        //Quest 11
        else if (currentButton == 10 && sl.forgeWeapon >= 1) {
            sl.goldStorage += 10;
            questActor.questArray[10] = true;
            sl.LocalMessage("You have gained 10 Gold Sire.");
        }
        //Quest 12
        else if (currentButton == 11 && sl.forgeWeapon >= 3) {
            sl.goldStorage += 30;
            questActor.questArray[11] = true;
            sl.LocalMessage("You have gained 30 Gold Sire.");
        }
        //Quest 13
        else if (currentButton == 12 && sl.forgeWeapon >= 6) {
            sl.goldStorage += 50;
            questActor.questArray[12] = true;
            sl.LocalMessage("You have gained 50 Gold Sire.");
        }
        //Quest 14
        else if (currentButton == 13 && sl.forgeWeapon >= 8) {
            sl.goldStorage += 100;
            questActor.questArray[13] = true;
            sl.LocalMessage("You have gained 100 Gold Sire.");
        }
        //Quest 15
        else if (currentButton == 14 && sl.legendary == 1) {
            sl.goldStorage += 200;
            questActor.questArray[14] = true;
            sl.LocalMessage("You have gained 200 Gold Sire.");
        }
        //Quest 16
        else if (currentButton == 15 && sl.upSkill >= 1) {
            sl.goldStorage += 10;
            questActor.questArray[15] = true;
            sl.LocalMessage("You have gained 10 Gold Sire.");
        }
        //Quest 17
        else if (currentButton == 16 && sl.upSkill >= 3) {
            sl.goldStorage += 30;
            questActor.questArray[16] = true;
            sl.LocalMessage("You have gained 30 Gold Sire.");
        }
        //Quest 18
        else if (currentButton == 17 && sl.upSkill >= 6) {
            sl.goldStorage += 50;
            questActor.questArray[17] = true;
            sl.LocalMessage("You have gained 50 Gold Sire.");
        }
        //Quest 19
        else if (currentButton == 18 && sl.upSkill >= 8) {
            sl.goldStorage += 100;
            questActor.questArray[18] = true;
            sl.LocalMessage("You have gained 100 Gold Sire.");
        }
        //Quest 20
        else if (currentButton == 19 && sl.maxSkill == 1) {
            sl.goldStorage += 200;
            questActor.questArray[19] = true;
            sl.LocalMessage("You have gained 200 Gold Sire.");
        }
        //Quest 21
        else if (currentButton == 20 && sl.dungeonsEntered >= 100) {
            sl.goldStorage += 50;
            questActor.questArray[20] = true;
            sl.LocalMessage("You have gained 50 Gold Sire.");
        }
        //Quest 22
        else if (currentButton == 21 && sl.totalDeaths >= 5) {
            sl.goldStorage += 25;
            questActor.questArray[21] = true;
            sl.LocalMessage("You have gained 25 Gold Sire.");
        }
        //Quest 23
        else if (currentButton == 22 && sl.totalGold >= 1000) {
            sl.goldStorage += 100;
            questActor.questArray[22] = true;
            sl.LocalMessage("You have gained 100 Gold Sire.");
        }
        //Quest 24
        else if (currentButton == 23 && sl.necroSkull == 1) {
            sl.goldStorage += 75;
            questActor.questArray[23] = true;
            sl.LocalMessage("You have gained 75 Gold Sire.");
        }
        //Quest 25
        else if (currentButton == 24 && sl.stepsTaken >= 5000) {
            sl.goldStorage += 125;
            questActor.questArray[24] = true;
            sl.LocalMessage("You have gained 125 Gold Sire.");
        }
        // Whether or not a branch matched, the panel and claim button close and the button fades
        // are redrawn.
        infoBorder.SetActive(false);
        claimButton.gameObject.SetActive(false);
        // A quest just claimed is faded at once rather than on the next enable.
        QuestComplete();
    }

    // All the Quests
    void QuestInfoArrays() {

        // The text order must follow the condition order in ShowQuestClaim and CheckQuestClaim,
        // since the same index selects both.
        questInfo[0] = "Find the ever moving village and begin saving the Kingdom.";
        questInfo[1] = "Defeat the mighty forest champion.";
        questInfo[2] = "Defeat the one whom should have been guarding the farms.";
        questInfo[3] = "Defeat the backstabbing castle warrior at the gates.";
        questInfo[4] = "Rid the castle keeper and free the kingdom";
        questInfo[5] = "Kill 15 Enemies lurking in the trees.";
        
        questInfo[6] = "Kill 50 Enemies.";
        questInfo[7] = "Kill 200 Enemies.";
        questInfo[8] = "Kill 500 Enemies";
        questInfo[9] = "Kill 2000 Enemies";
        questInfo[10] = "Forge 1 Weapon.";
        
        questInfo[11] = "Forge 3 times.";
        questInfo[12] = "Forge 6 times.";
        questInfo[13] = "Forge 8 times.";
        questInfo[14] = "Forge 1 Legendary Weapon";
        questInfo[15] = "Upgrade 1 Skill";
        
        questInfo[16] = "Upgrade 3 times.";
        questInfo[17] = "Upgrade 6 times.";
        questInfo[18] = "Upgrade 8 times.";
        questInfo[19] = "Upgrade a skill to its full potential.";
        questInfo[20] = "Enter a dungeon over 100 times.";
        
        questInfo[21] = "Have a Hero die 5 times.";
        questInfo[22] = "Gain over 1000 lifetime Gold.";
        questInfo[23] = "Find the Skull to unlock the Necromancer.";
        questInfo[24] = "Walk more than 5000 steps (In game!)";
        // Shown instead of the description for any completed quest.
        questInfo[25] = "Quest Complete!";
    }
}
