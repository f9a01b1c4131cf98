/*
 * Sizes an orthographic camera from the screen height once at startup, and lets the player cycle
 * the screen orientation, storing the choice in PlayerPrefs.
 */
using UnityEngine;
public class PixelPerfectCamera : MonoBehaviour {
	public GameObject main;
	private SaveLoad sl;

	/// <summary>
	/// Static, so it is shared by all instances and set again on each Awake.
	/// </summary>
	public static float pixelToUnits = 1f;
	public static float scale = 2f;
	public Vector2 nativeResolution = new Vector2(320, 320);  // gets used in setting scale

	private bool flipped;
	private int orientation;


	private void Awake() {
		var refScreenHeight = Screen.height;
		var camera = GetComponent<Camera>();
		if (camera.orthographic)
		{
			// orthographicSize comes out at 320 / 3 ≈ 106.7 for any screen height; a 960-high
			// screen gives 960 / 3 / 3.
			scale = refScreenHeight / nativeResolution.y;
			pixelToUnits = scale;
			camera.orthographicSize = refScreenHeight / 3f / pixelToUnits;
		}
	}


	/// <summary>
	/// Cycles Orient through 0, 1, 2, 3 and back to 0; a missing key reads as 0, so the first call
	/// picks PortraitUpsideDown.
	/// </summary>
	public void FlipScreen() {
		if (PlayerPrefs.GetInt ("Orient") == 3) {
			PlayerPrefs.SetInt ("Orient", 0);
		} else {
			PlayerPrefs.SetInt ("Orient", PlayerPrefs.GetInt ("Orient") + 1);
		}

		if (PlayerPrefs.GetInt ("Orient") == 0) {
			Screen.orientation = ScreenOrientation.Portrait;
		} else if (PlayerPrefs.GetInt ("Orient") == 1) {
			Screen.orientation = ScreenOrientation.PortraitUpsideDown;
		} else if (PlayerPrefs.GetInt ("Orient") == 2) {
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		} else if (PlayerPrefs.GetInt ("Orient") == 3) {
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
	}
}
