/*
 * Shows each of four hero buttons only when that hero slot in SaveLoad is active, has health above
 * zero and is not the current player class. Start looks up SaveLoad and refreshes the buttons, and
 * OnEnable refreshes them again on each later enable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HeroSwitch : MonoBehaviour {

    public Button[] heroImages;
    public GameObject main;
    private SaveLoad sl;

    private bool active;

	// Use this for initialization
	void Start () {
        sl = main.GetComponent<SaveLoad>();
        ActiveHero();

        active = true;
    }
	
    private void OnEnable() {
        // Unity runs OnEnable before Start on the first enable, while sl is still unset, so the
        // flag skips that call.
        if (active) {
            ActiveHero();
        }
    }
    private void ActiveHero() {
        if (sl.heroActors[0].active == 1 && sl.heroActors[0].health > 0 && sl.playerClass != 0) {
            heroImages[0].gameObject.SetActive(true);
        } else {
            heroImages[0].gameObject.SetActive(false);
        }
        if (sl.heroActors[1].active == 1 && sl.heroActors[1].health > 0 && sl.playerClass != 1) {
            heroImages[1].gameObject.SetActive(true);
        } else {
            heroImages[1].gameObject.SetActive(false);
        }
        if (sl.heroActors[2].active == 1 && sl.heroActors[2].health > 0 && sl.playerClass != 2) {
            heroImages[2].gameObject.SetActive(true);
        } else {
            heroImages[2].gameObject.SetActive(false);
        }
        if (sl.heroActors[3].active == 1 && sl.heroActors[3].health > 0 && sl.playerClass != 3) {
            heroImages[3].gameObject.SetActive(true);
        } else {
            heroImages[3].gameObject.SetActive(false);
        }
    }

}
