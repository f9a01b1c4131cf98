/*
 * Holds three end-of-animation handlers for this object: destroy it, deactivate it, or set the
 * Animator's Active flag to carry on into a longer animation.
 */
using UnityEngine;

public class AnimComplete : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		}
	
	// Update is called once per frame
	void Update () {
	
		}

	void AnimationComplete()
	{
		Destroy(gameObject);
	}

	void AnimationCompleteSetInactive(){
		gameObject.SetActive(false);

		}

	void ExtendedAnimation(){
		GetComponent<Animator> ().SetBool ("Active", true);

	}
}
