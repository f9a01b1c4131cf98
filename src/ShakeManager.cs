/*
 * Jitters one UI element around its anchored position for a set time and then puts it back. Shake
 * sets up the state that Update reads each frame, and Revert restores the position and ends the
 * shake.
 */
using UnityEngine;

public class ShakeManager : MonoBehaviour {

	RectTransform target = null;
	float duration = 0f;
	float strength = 0f;

	float timeElapsed = 0f;
	Vector2 originalPos = Vector2.zero;

	/// <summary>
	/// A new call replaces any current target, and the element's position at that moment becomes
	/// the origin Revert restores.
	/// </summary>
	public void Shake(RectTransform target, float time = 1f, float strength = 3f){ //Has 3 variables that can be subsituted for default test effect. object, time, amount. 
		this.target = target;
		originalPos = target.anchoredPosition;
		duration = time;
		this.strength = strength;
		timeElapsed = 0f;
		}
	
	public void Revert(){
		target.anchoredPosition = originalPos;
		target = null;
	}
		
	void Update(){
		if(target == null){return;}
		if(timeElapsed < duration){
			// Offsets are up to strength units either way from the origin, not from the last
			// frame, so the element never drifts.
			float x = Random.Range(-strength, strength) + originalPos.x;
			float y = Random.Range(-strength, strength) + originalPos.y;
			target.anchoredPosition = new Vector2(x, y);
			timeElapsed += Time.deltaTime;
		}else{
			Revert();
		}
	}
}
