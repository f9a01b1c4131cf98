/*
 * Implements the Poison skill for hero slot 2. It rolls damage from that hero's level, applies it
 * to target2, arms the poison timer in BattleWindow slot 2 for skill+1 turns and builds the
 * message. When the target is one of the four heroes by name, the same damage is also taken from
 * sl.health.
 */
using UnityEngine;
using System.Text;

public class PoisonBA : GenericBattleAction {
	
	public override void Action(Actor target1, Actor target2){
		var main = GameObject.FindGameObjectWithTag ("Main"); //Used to store variables from campaign
		var sl = main.GetComponent<SaveLoad> ();
		var battleField = GameObject.FindGameObjectWithTag ("BattleWindow");
		var bw = battleField.GetComponent<BattleWindow> ();
		// The float Random.Range result is cast down to an int: level 0 gives Range(2, 2), so 2;
		// level 10 gives Range(6, 7), which almost always truncates to 6.
		int damage =  (int)Random.Range(Mathf.Round(sl.heroActors[2].level/2.5f + 2), Mathf.Round(sl.heroActors[2].level/2f + 2));
		target2.DecreaseHealth(damage);
		var stringBuilder = new StringBuilder();
		bw.tempDamage [2] = damage;
		bw.tempSkillTurnCount [2] = sl.heroActors[2].skill+1;
		bw.tempSkillActive [2] = true;
		// A hit counts as critical when damage reaches one less than the user's attackRange.y.
		if(damage>=target1.attackRange.y -1){
			stringBuilder.Append ("Critical hit! ");
		}
		stringBuilder.Append (target1.name);
		stringBuilder.Append (" uses poison on ");
		stringBuilder.Append (target2.name);
		stringBuilder.Append (". ");
		if(damage>0){
			stringBuilder.Append(target2.name);
			stringBuilder.Append(" loses ");
			stringBuilder.Append(damage);
			stringBuilder.Append(" hp.");
			// Heroes are matched by name, so the pooled sl.health drops only for these four names.
			if(target2.name =="Knight" || target2.name == "Archress" || target2.name == "Jester" || target2.name == "Necromancer"){
				sl.health -= damage;
				}
		}
		else{stringBuilder.Append(target1.name);
			stringBuilder.Append(" misses!");
		}

		message = stringBuilder.ToString ();
		}

}
