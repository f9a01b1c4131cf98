/*
 * Destroys its object on the first Update after AnimComplete is called.
 */
using UnityEngine;

public class FireWorks : MonoBehaviour {
	bool animDone;
	
	// Update is called once per frame
	void Update () {
		
		if(animDone){
			Destroy (gameObject);
			}
		}
	public void AnimComplete(){
		animDone = true;
		}
}
