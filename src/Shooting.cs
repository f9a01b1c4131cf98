/*
 * Moves this sprite left and up at 160 and 80 units per second, and destroys it once its local x
 * drops below zero.
 */
using UnityEngine;

public class Shooting : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		transform.position += new Vector3(-160, 80, 0) * Time.deltaTime; //alters sprite over time
		if(transform.localPosition.x<0){
			Destroy (gameObject);
		}
		}
}
