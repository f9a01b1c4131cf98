/*
 * Moves the camera each physics step: while the right mouse button is held it drags, otherwise it
 * snaps the main camera onto the target.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour {

	public GameObject target;
	private Vector3 startPos;
	private bool moving;
	public float speed = 4.0f;

	private void FixedUpdate() {
		if (Input.GetMouseButton (1) && !moving) {
			startPos = Input.mousePosition;
			moving = true;
		}

		if (!Input.GetMouseButton (1) && moving) {
			moving = false;
		}
			
		if (moving) {
			// The offset from the press point becomes a fraction of the viewport and is applied
			// every step, so a mouse held 200 px right on an 800 px screen moves 0.25 × 4 = 1 unit
			// per step.
			Vector3 t = Camera.main.ScreenToViewportPoint (Input.mousePosition - startPos);
			Vector3 v = new Vector3 (t.x * speed, t.y * speed, 0);
			transform.Translate (v, Space.Self);
		} else if (target != null) {
			Vector3 targetPos = target.transform.position;
			// Keeps the camera's own depth.
			targetPos.z = Camera.main.transform.position.z;
			Camera.main.transform.position = targetPos;
		}
	}

}
