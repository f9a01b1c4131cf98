/*
 * Implements the Archress's Arrow Volley. Damage is hero slot 1's attackRange.x, scaled by a
 * multiplier that grows with that hero's skill, plus two per skill level, and is applied to
 * target2. The Critical hit prefix and the loss message follow the other damage skills, and when
 * the target is a hero by name the pooled sl.health drops as well.
 */
using UnityEngine;
using System.Text;

public class VolleyBA : GenericBattleAction {

	public override void Action(Actor target1, Actor target2){
		var main = GameObject.FindGameObjectWithTag ("Main"); //Used to store variables from campaign
		var sl = main.GetComponent<SaveLoad> ();
		int damage =0;
		Debug.Log (sl.heroActors [1].attackRange.x);
		// Skills 0 to 4 pick multipliers 1.25, 1.35, 1.5, 1.75 and 2; any other skill leaves
		// damage at 0, which is reported as a miss. Example: attackRange.x 4 at skill 2 gives
		// ceil(4 * 1.5 + 4) = 10.
		if (sl.heroActors [1].skill == 0) {
						damage = (int)Mathf.Ceil (sl.heroActors [1].attackRange.x * 1.25f + (sl.heroActors [1].skill * 2));	
				} else if (sl.heroActors [1].skill == 1) {
						damage = (int)Mathf.Ceil (sl.heroActors [1].attackRange.x * 1.35f + (sl.heroActors [1].skill * 2));	
				} else if (sl.heroActors [1].skill == 2) {
						damage = (int)Mathf.Ceil (sl.heroActors [1].attackRange.x * 1.50f + (sl.heroActors [1].skill * 2));	
				} else if (sl.heroActors [1].skill == 3) {
						damage = (int)Mathf.Ceil (sl.heroActors [1].attackRange.x * 1.75f + (sl.heroActors [1].skill * 2));	
				} else if (sl.heroActors [1].skill == 4) {
						damage = (int)Mathf.Ceil (sl.heroActors [1].attackRange.x * 2.0f + (sl.heroActors [1].skill * 2));	
				}

		Debug.Log (damage);

		target2.DecreaseHealth(damage);
		var stringBuilder = new StringBuilder();
		// The hit is critical when damage is at least the user's attackRange.y minus 1, so a y of
		// 10 makes 9 or more critical.
		if(damage>=target1.attackRange.y -1){
			stringBuilder.Append ("Critical hit! ");
		}
		stringBuilder.Append (target1.name);
		stringBuilder.Append (" uses Arrow Volley on ");
		stringBuilder.Append (target2.name);
		stringBuilder.Append (". ");
		if(damage>0){
		stringBuilder.Append(target2.name);
		stringBuilder.Append(" loses ");
		stringBuilder.Append(damage);
		stringBuilder.Append(" hp.");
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
