/*
 * Writes the current hero's health and magic into valueLabel as "health/max" over "magic/max",
 * reading them from the SaveLoad on the object tagged Main at index sl.playerClass.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class StatsWindow : GenericWindow { //Used for Campaign Window Stats
	public Actor target;
	public Text valueLabel;

	public void UpdateStats(){
		var main = GameObject.FindGameObjectWithTag ("Main"); //Used to store variables from campaign
		var sl = main.GetComponent<SaveLoad> ();
				
		// Returns with nothing changed if target or the label is unset; target is only checked
		// here, and its values are not shown.
		if (target == null || valueLabel == null) {return;}

		int i = sl.playerClass;
		var stringBuilder = new StringBuilder();
		// D2 pads to two digits, so 7 of 10 prints as 07/10.
		stringBuilder.Append(sl.heroActors[i].health.ToString("D2"));
		stringBuilder.Append("/");
		stringBuilder.Append(sl.heroActors[i].maxHealth.ToString("D2"));
		stringBuilder.Append ("\n");
		stringBuilder.Append(sl.heroActors[i].magic.ToString("D2"));
		stringBuilder.Append("/");
		stringBuilder.Append(sl.heroActors[i].maxMagic.ToString("D2"));
		valueLabel.text = stringBuilder.ToString();
	}
}
