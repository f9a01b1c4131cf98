/*
 * Counts time since the splash started: after one second it starts the title animation, and after
 * seven it calls OnNextWindow.
 */
using UnityEngine;

public class SplashWindow : GenericWindow {
	public Animator anim;
	public GameObject title;
	float delay;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		delay += Time.smoothDeltaTime;
		if (delay > 1) {
						anim.SetBool ("Animate", true);
				}
		if (delay > 7) {
				OnNextWindow();		
				}
		}

}
