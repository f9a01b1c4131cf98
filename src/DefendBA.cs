/*
 * Implements the Knight's Defend skill, which deals no damage. It arms a skill timer in the
 * BattleWindow so the Knight takes all damage for skill+1 turns, and builds the message shown for
 * the action.
 */
using UnityEngine;
using System.Text;

public class DefendBA : GenericBattleAction {

	public override void Action(Actor target1, Actor target2){
		var main = GameObject.FindGameObjectWithTag ("Main"); //Used to store variables from campaign
		var sl = main.GetComponent<SaveLoad> ();
		var battleField = GameObject.FindGameObjectWithTag ("BattleWindow");
		var bw = battleField.GetComponent<BattleWindow> ();
		var stringBuilder = new StringBuilder();
		// Slot 3 of tempDamage is zeroed, while the turn count and active flag go in slot 0, the
		// Knight's hero index; skill 2 gives 3 turns.
		bw.tempDamage [3] = 0;
		bw.tempSkillTurnCount [0] = sl.heroActors[0].skill+1;
		bw.tempSkillActive [0] = true;
		stringBuilder.Append (target1.name);
		stringBuilder.Append (" uses Defend on ");
		stringBuilder.Append (target2.name);
		stringBuilder.Append (". ");
		stringBuilder.Append ("\n Knight will take all damage for ");
		stringBuilder.Append (sl.heroActors[0].skill+1);
		stringBuilder.Append (" turns.");
		message = stringBuilder.ToString ();

		}

}
