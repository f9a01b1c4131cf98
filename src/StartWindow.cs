/*
 * Drives the start menu by reading the saved "Continue" flag from PlayerPrefs to choose between
 * the continue and new game buttons, and sends each menu choice to a window change through
 * GenericWindow's navigation calls. Open must run first, because it fetches the SaveLoad component
 * from main that NewGame, Continue, Options and StartGame all rely on. Open also sets started, so
 * later enables refresh the buttons. Both new game and the save reset wipe PlayerPrefs, restore
 * actor stats through SaveLoad and clear the quest flags on questActor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartWindow : GenericWindow {
	public Button continueButton;
	public Button newGameButton;
	public Sprite[] currentClass;
	public Image currentImage;
	public GameObject currentObject;
	public GameObject main;
	SaveLoad sl;
	bool started;
	public Actor questActor;
	
	/// <summary>
	/// Fetches sl before base.Open so the button check below and every later menu action can use
	/// it.
	/// </summary>
	public override void Open(){ //Called When Active
		sl = main.GetComponent<SaveLoad>();
		base.Open();
		ContinueButton ();
		started = true;
		}

	void OnEnable(){
		// started stays false until Open has run once, so the first enable leaves the button
		// choice to Open.
		if(started){ContinueButton();}
		// A missing or zero flag always shows the new game button, even before Open has run.
		if(PlayerPrefs.GetInt ("Continue") == 0){newGameButton.gameObject.SetActive(true);}
	}
		
	
	public void TempQuestButton(){//temp test button for quest completion
		OnPreviousWindow();

		}


	public void NewGame(){
		OnNextWindow();
		PlayerPrefs.DeleteAll();
		sl.ResetActorStats();	
		// Clears every quest flag; active is set to 0 inside the loop, so with an empty questArray
		// it is left unchanged.
		for(int i =0; i<questActor.questArray.Length; i++){
		questActor.questArray [i] = false;
		questActor.active = 0; //quest active and complete states are related but different.
		}
		}

	public void Continue(){
		// Clamps only below zero; zero and positive health carry over as loaded.
		for(int i=0; i<sl.heroActors.Length; i++){ //negative value shows as max value for hero when going directly back to the field
			if(sl.heroActors[i].health<0){
			sl.heroActors[i].health=0;
			}
		}
		StartGame();
	}
		
	/// <summary>
	/// Acts as the save reset: besides wiping PlayerPrefs and stats, it sets every hero's active
	/// and level to 0 and clears quests, then shows new game because the Continue flag is gone.
	/// </summary>
	public void Options(){
		sl.LocalMessage("Deleted all Save Data");
		PlayerPrefs.DeleteAll();
		sl.ResetActorStats();

		for(int i=0; i<sl.heroActors.Length; i++){
			sl.heroActors[i].active = 0;
			sl.heroActors[i].level = 0;
		}
		for(int i=0; i<questActor.questArray.Length; i++){
			questActor.questArray[i] = false;
		}

		ContinueButton();
		newGameButton.gameObject.SetActive(true);
		}
		
	public void Credits(){
		OnAnotherWindow();
		}

	public void Instructions(){
		OnFourthWindow();
	}
	
	void ContinueButton(){
		// A flag of 1 shows continue and hides new game; any other value only hides continue and
		// leaves new game as it was.
		if (PlayerPrefs.GetInt ("Continue") == 1) {
			continueButton.gameObject.SetActive (true);
						newGameButton.gameObject.SetActive (false);
				} else {
						continueButton.gameObject.SetActive (false);
				}

		}

	/// <summary>
	/// SetAllInfo runs before gameActive is set and before the window changes.
	/// </summary>
	public void StartGame(){
		sl.SetAllInfo ();
		sl.gameActive = true;
		OnFifthWindow ();

		}

}
