/*
 * Handles back navigation and a two-step wipe of save data. ResetButton shows a confirmation
 * object and DontReset or OnBack hides it. DoReset clears PlayerPrefs, SaveLoad actor stats, each
 * hero's active and level fields, and every quest flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InstructionsWindow : GenericWindow {

    
    public GameObject main;
    private SaveLoad sl;

    public GameObject resetButton;

    public Actor questActor;

    private void Start() {
        sl = main.GetComponent<SaveLoad>();

      
    }

    public void OnBack() {
        resetButton.SetActive(false);
        OnPreviousWindow();
    }

    public void Moved() {
    }

    public void ResetButton() {
        resetButton.SetActive(true); //SetActive
    }
    public void DontReset() {
        resetButton.SetActive(false);
    }
    public void DoReset() {
        sl.LocalMessage("Deleted all Save Data");
        // The message is sent before the wipe, and the hero and quest fields in memory are cleared
        // by hand after it.
        PlayerPrefs.DeleteAll();
        sl.ResetActorStats();
        for (int x = 0; x < sl.heroActors.Length; x++) {
            sl.heroActors[x].active = 0;
            sl.heroActors[x].level = 0;
        }
        for (int x = 0; x < questActor.questArray.Length; x++) {
            questActor.questArray[x] = false;
        }
        resetButton.SetActive(false); // SetActive
    }
}
