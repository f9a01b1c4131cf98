/*
 * Serves as the base for battle skills: subclasses override Action to apply effects between user
 * and target and set message, which ToString returns for display.
 */
using UnityEngine;

public class GenericBattleAction : ScriptableObject {
	public string name;//Name of the Attack
	/// <summary>
	/// This text is returned unchanged if Action never sets message.
	/// </summary>
	protected string message = "Undefined Battle Action Message";

	public virtual void Action(Actor target1, Actor target2){} //how action is used
		
	public override string ToString(){return message;} //a message the action sends for displaying text
	}
