/*
 * Serves as the base of every window. Awake finds the WindowManager on the object tagged Main.
 * Open shows the window by activating its object, so its OnEnable runs inside Open, and Close
 * hides it. The five On...Window calls open, through the WindowManager, the window that this one
 * names for each in the scene.
 */
using UnityEngine;

public class GenericWindow : MonoBehaviour {
	[Header("Navigation")]
	public Windows nextWindow;
	public Windows previousWindow;
	public Windows anotherWindow;
	public Windows fourthWindow;
	public Windows fifthWindow;
	protected WindowManager manager;

	protected virtual void Awake(){
		manager = GameObject.FindGameObjectWithTag ("Main").GetComponent<WindowManager> ();
	}

	public virtual void Open(){
		gameObject.SetActive (true);
	}

	public void Close(){
		gameObject.SetActive (false);
	}

	public void OnNextWindow(){
		manager.Open ((int)nextWindow);
	}

	public void OnPreviousWindow(){
		manager.Open ((int)previousWindow);
	}

	public void OnAnotherWindow(){
		manager.Open ((int)anotherWindow);
	}

	public void OnFourthWindow(){
		manager.Open ((int)fourthWindow);
	}

	public void OnFifthWindow(){
		manager.Open ((int)fifthWindow);
	}
}
