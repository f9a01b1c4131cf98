/*
 * Moves this cloud image right by speed units every frame; once its x passes 460 it is put back at
 * (-150, 250), so it scrolls in a loop.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloudScroll : MonoBehaviour {
	Image clouds;
	public float speed = 0.5f;
	// Use this for initialization
	void Start () {
		clouds = GetComponent<Image> ();
		}
	
	// Update is called once per frame
	void Update () {
		clouds.transform.position += new Vector3(speed, 0, 0);
		if(clouds.transform.position.x > 460){
			clouds.transform.position = new Vector3(-150, 250, 0);
		}
		}
	}
