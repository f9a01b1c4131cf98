/*
 * Runs the campaign map, with one button per stage and stages beyond sl.campaign locked. Choosing
 * an unlocked stage hands a cloned monster and its sprite to RandomMapTest, starts the battle
 * there and closes this window; a locked stage only shows a message. Start must run first, since
 * it takes RandomMapTest and SaveLoad and fills the messages, and later enables refresh the
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampaignWindow : GenericWindow {
	public GameObject game;
	RandomMapTest rmt;
	public GameObject main;
	SaveLoad sl;
	public int currentCampaign;
	public bool campaignActive;
	public Button[] campaignButtons;
	bool active;
	public ScrollRect sr;
	
	[Header("Monsters")]
	[Space]
	public Actor[] monsterActor;
	public Sprite[] monsterImage;
	public string[] message = new string[5];

	// Use this for initialization
	void Start () {
		rmt = game.GetComponent <RandomMapTest>();
		sl = main.GetComponent<SaveLoad> ();
		active = true;

		SetCampaignButtons ();
		SetMessage();
	}
	
	void OnEnable(){
		if(active){SetCampaignButtons ();}
	}

	public void setCampaignBattle(int button){ //used on the buttons int his window, sets battle randomness and other variables.
		// Stages are unlocked up to and including sl.campaign, so with campaign 3, buttons 0 to 3
		// start battles and button 4 shows message 0.
		if (sl.campaign >= button) {
						campaignActive = true;
						currentCampaign = button;
						rmt.monsterImage.sprite = monsterImage [button];
						// The clone takes the battle damage so the monsterActor asset keeps its
						// stats; its health is reset after StartCampaign has been given it.
						Actor instance = monsterActor[button].Clone<Actor>();
						rmt.tempActor = instance; //player battles with temp copied actors. 
						rmt.StartCampaign();
						instance.ResetHealth();
						// Bosses are drawn at 1.75 scale, and other monsters go back to 1 so a
						// previous boss scale does not carry over.
						if (monsterActor[button].isBoss){rmt.monsterImage.rectTransform.localScale = new Vector3(1.75f, 1.75f, 1.75f);}
						else if(monsterActor[button].isBoss == false){rmt.monsterImage.rectTransform.localScale = new Vector3(1f, 1f, 1f);}
						Close (); //Close to battle!
				} else {
				rmt.CampaignMessage (message [0]);
				}

		}

	void SetMessage(){
		message [0] = "You must help the other villagers first!";
		message [1] = "Your first battle, Prepare Adventurer!";


		}
	public void ScrollStop(){

		// Clamps the map scroll to an upper limit that rises with each campaign band; from
		// campaign 33 on, no clamp is applied.
		if(sl.campaign<11){sr.verticalNormalizedPosition = Mathf.Clamp (sr.verticalNormalizedPosition, 0, 0.2074967f);} //forest
		else if(sl.campaign<22){sr.verticalNormalizedPosition = Mathf.Clamp (sr.verticalNormalizedPosition, 0, 0.4758609f);} //desert
		else if(sl.campaign<33){sr.verticalNormalizedPosition =Mathf.Clamp(sr.verticalNormalizedPosition, 0, 0.7349718f);} //snow
		}

	void SetCampaignButtons(){
		// Hides every button below sl.campaign and shows the one at that index, so the next stage
		// is the one left to choose.
		int buttonCount = sl.campaign;
		for(int i=0; i<campaignButtons.Length; i++){
			if(i<buttonCount){campaignButtons[i].gameObject.SetActive(false);}
			}
		campaignButtons [buttonCount].gameObject.SetActive (true);
	}


}
