/*
 * Chooses the battle background sprite from campaign progress: campaigns up to 10, 11 to 21, 22 to
 * 32, and 33 onward use backgrounds 0 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleBackGround : MonoBehaviour {
	public GameObject main;
	public Sprite[] backgrounds;
	SaveLoad sl;
	bool started;
	// Use this for initialization
	void Start () {
		sl = main.GetComponent<SaveLoad> ();

		ChooseBackGround ();
		started = true;
		}

	/// <summary>
	/// Runs again on each later enable, once Start has set sl, so the background follows progress
	/// made since.
	/// </summary>
	void OnEnable(){
		if (started) {ChooseBackGround ();}
		
		}

	void ChooseBackGround(){
				if(sl.campaign <= 10){GetComponent<Image>().sprite = backgrounds[0];}
				else if(sl.campaign >= 11 && sl.campaign <=21){GetComponent<Image>().sprite = backgrounds[1];}
				else if(sl.campaign >= 22 && sl.campaign <=32){GetComponent<Image>().sprite = backgrounds[2];}
				else if(sl.campaign >= 33){GetComponent<Image>().sprite = backgrounds[3];}
		}

}
