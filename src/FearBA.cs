/*
 * Implements the Fear skill, which only composes a two-line message naming the user and the
 * terrified target. It changes no stats.
 */
using UnityEngine;
using System.Text;

public class FearBA : GenericBattleAction {

	public override void Action(Actor target1, Actor target2){
		var stringBuilder = new StringBuilder();
		stringBuilder.Append (target1.name);
		stringBuilder.Append (" uses Fear on ");
		stringBuilder.Append (target2.name);
		stringBuilder.Append (". \n");
		stringBuilder.Append (target2.name);
		stringBuilder.Append (" is terrified and is unable to defend well!");
		message = stringBuilder.ToString ();

		}

}
