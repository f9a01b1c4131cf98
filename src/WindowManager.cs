/*
 * Holds the game's windows in Windows order. Open shows one of them and returns it; it closes the
 * others first unless closeAllOpen is false, so that a message shows over the current window.
 */
using UnityEngine;

public class WindowManager : MonoBehaviour {
	public GenericWindow[] windows;

	public GenericWindow Open(int value, bool closeAllOpen = true){
		if (closeAllOpen) {
			for (int i = 0; i < windows.Length; i++) {
				if (i != value) {windows [i].Close ();}
			}
		}
		windows [value].Open ();
		return windows [value];
	}
}
