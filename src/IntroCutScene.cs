/*
 * Runs hero selection: each of the four buttons records a class index, fills the name, stat and
 * weapon displays and starts only that button's animation. Start needs main and all four selection
 * buttons assigned, since it takes the SaveLoad and one Animator from each. Buttons whose
 * Continue0 to Continue3 flag is 1 in PlayerPrefs are hidden at start. character stays at 4,
 * outside the hero indices 0 to 3, until a button is pressed, and Back returns it there.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IntroCutScene : MonoBehaviour {
	public Text classText; //character selection text..
	public Text statsText; //character selection stats
	public Text introMessage;
	public Image weapon;
	public Sprite[] weaponImages;
	
	[Header ("Character Choices")]
	public Button[] characterSelection; //array index for each character 
	public GameObject main;
	SaveLoad sl;
	int character = 4;
	Animator[] anims = new Animator[4];
	
	// Use this for initialization
		void Start () {
			sl = main.GetComponent<SaveLoad> ();

			anims[0] = characterSelection[0].GetComponent<Animator> ();
			anims[1] = characterSelection[1].GetComponent<Animator> ();
			anims[2] = characterSelection[2].GetComponent<Animator> ();
			anims[3] = characterSelection[3].GetComponent<Animator> ();

			Continue (); //Check if player has selected a class already and if so remove the button.
		}
		
	// Update is called once per frame
		void Update () {
		
		}

		public void Back(){//Character Selection
		character = 4;

		}	
		
		/// <summary>
		/// Waits two seconds and then appends msg to introMessage; it has to be run as a coroutine
		/// for the wait to happen.
		/// </summary>
		IEnumerator DisplayMessage(string msg){
		yield return new WaitForSeconds (2);
		introMessage.text += msg;
		}
				
		void Continue(){
		// These flags are checked only from Start, so a flag set later hides its button only after
		// the object starts again.
		if(PlayerPrefs.GetInt("Continue0") ==1){characterSelection[0].gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Continue1") ==1){characterSelection[1].gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Continue2") ==1){characterSelection[2].gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Continue3") ==1){characterSelection[3].gameObject.SetActive(false);}
		}

	public void Button0(){//Knight
		character = 0;
		classText.text = "Knight";
		// The lines fill statsText from top to bottom, and the last line is the weapon name.
		statsText.text = "10\n3\n1\nSword";
		weapon.sprite = weaponImages[0];
		// Exactly one animator is set true in each button handler, so only the chosen button
		// animates.
		anims[0].SetBool("animate", true);
		anims[1].SetBool("animate", false);
		anims[2].SetBool("animate", false);
		anims[3].SetBool("animate", false);


		}

	public void Button1(){//Archer
		character = 1;
		classText.text = "Archeress";
		statsText.text = "4\n5\n5\nBow";
		weapon.sprite = weaponImages[1];
		anims[0].SetBool("animate", false);
		anims[1].SetBool("animate", true);
		anims[2].SetBool("animate", false);
		anims[3].SetBool("animate", false);

		}

	public void Button2(){//Wizard
		character = 2;
		classText.text = "Jester";
		statsText.text = "3\n3\n8\nWand";
		weapon.sprite = weaponImages[2];
		anims[0].SetBool("animate", false);
		anims[1].SetBool("animate", false);
		anims[2].SetBool("animate", true);
		anims[3].SetBool("animate", false);
		}

	public void Button3(){//Priest
		character = 3;
		classText.text = "Necromancer";
		statsText.text = "7\n4\n3\nMace";
		weapon.sprite = weaponImages[3];
		anims[0].SetBool("animate", false);
		anims[1].SetBool("animate", false);
		anims[2].SetBool("animate", false);
		anims[3].SetBool("animate", true);
		}
}
