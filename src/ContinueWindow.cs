/*
 * Lets the player pick one of four hero slots and resume with it. Start shows the button for each
 * slot whose PlayerPrefs flag ContinueN is 1. Each character button prints that slot's level,
 * health and magic from PlayerPrefs keys ending in the slot number, records the choice and
 * highlights only that button. StartGame passes the choice to SaveLoad and moves to the next
 * window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ContinueWindow : GenericWindow {

    public GameObject main;
    public Text info;
    private SaveLoad sl;

    [Header("Character Choices")]
    public Button[] characterSelection;
    private Animator[] anims = new Animator[4];
    /// <summary>
    /// Slot index of the chosen hero, 0 to 3. The value 4 means nothing is chosen, and StartGame
    /// does nothing while it holds 4.
    /// </summary>
    private int playerClass = 4;

    private void Update() {

    }
    public void BackButton() {
        // Clearing the choice means that coming back to this window needs a fresh pick before
        // StartGame will go on.
        playerClass = 4;

        OnPreviousWindow();
    }

    // Use this for initialization
    void Start() {
        info.text = string.Empty;

        sl = main.GetComponent<SaveLoad>();

        // characterSelection needs at least four entries, one per slot, in the same order as the
        // PlayerPrefs suffixes 0 to 3.
        anims[0] = characterSelection[0].GetComponent<Animator>();
        anims[1] = characterSelection[1].GetComponent<Animator>();
        anims[2] = characterSelection[2].GetComponent<Animator>();
        anims[3] = characterSelection[3].GetComponent<Animator>();

        // A missing key reads as 0, so a slot never flagged is left as it is. These checks only
        // turn buttons on and never hide them.
        if (PlayerPrefs.GetInt("Continue0") == 1) {
            characterSelection[0].gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Continue1") == 1) {
            characterSelection[1].gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Continue2") == 1) {
            characterSelection[2].gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Continue3") == 1) {
            characterSelection[3].gameObject.SetActive(true);
        }
    }

    public void KnightButton() {
        // For example, Level0 = 3, Health0 = 20, MaxHealth0 = 30, Magic0 = 5 and MaxMagic0 = 10
        // give "Knight   LVL : 3", then " HP : 20 / 30" and " MP : 5 / 10" on their own lines.
        info.text = "Knight " +
            "  LVL : " + PlayerPrefs.GetInt("Level0") +
            "\n HP : " + PlayerPrefs.GetInt("Health0") + " / " + PlayerPrefs.GetInt("MaxHealth0") +
            "\n MP : " + PlayerPrefs.GetInt("Magic0") + " / " + PlayerPrefs.GetInt("MaxMagic0");

        playerClass = 0;
        // Exactly one animator gets animate set to true, so picking another hero stops the
        // previous highlight.
        anims[0].SetBool("animate", true);
        anims[1].SetBool("animate", false);
        anims[2].SetBool("animate", false);
        anims[3].SetBool("animate", false);
    }
    public void ArchressButton() {
        info.text = "Archeress " +
            "  LVL : " + PlayerPrefs.GetInt("Level1") +
            "\n HP : " + PlayerPrefs.GetInt("Health1") + " / " + PlayerPrefs.GetInt("MaxHealth1") +
            "\n MP : " + PlayerPrefs.GetInt("Magic1") + " / " + PlayerPrefs.GetInt("MaxMagic1");

        playerClass = 1;
        anims[0].SetBool("animate", false);
        anims[1].SetBool("animate", true);
        anims[2].SetBool("animate", false);
        anims[3].SetBool("animate", false);
    }
    public void JesterButton() {
        info.text = "Jester " +
            "  LVL : " + PlayerPrefs.GetInt("Level2") +
            "\n HP : " + PlayerPrefs.GetInt("Health2") + " / " + PlayerPrefs.GetInt("MaxHealth2") +
            "\n MP : " + PlayerPrefs.GetInt("Magic2") + " / " + PlayerPrefs.GetInt("MaxMagic2");

        playerClass = 2;
        anims[0].SetBool("animate", false);
        anims[1].SetBool("animate", false);
        anims[2].SetBool("animate", true);
        anims[3].SetBool("animate", false);
    }
    public void NecroButton() {
        info.text = "Necromancer " +
            "  LVL : " + PlayerPrefs.GetInt("Level3") +
            "\n HP : " + PlayerPrefs.GetInt("Health3") + " / " + PlayerPrefs.GetInt("MaxHealth3") +
            "\n MP : " + PlayerPrefs.GetInt("Magic3") + " / " + PlayerPrefs.GetInt("MaxMagic3");

        playerClass = 3;
        anims[0].SetBool("animate", false);
        anims[1].SetBool("animate", false);
        anims[2].SetBool("animate", false);
        anims[3].SetBool("animate", true);
    }

    public void StartGame() {
        if (playerClass != 4) {
            sl.gameActive = true;
            // The choice is written to PlayerPrefs before the two SaveLoad calls, so any read of
            // Class they make sees the new slot.
            PlayerPrefs.SetInt("Class", playerClass);
            sl.UpdateStats();
            sl.SetActorStats();
            OnNextWindow();
        }
    }
}
