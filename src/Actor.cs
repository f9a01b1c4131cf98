/*
 * Stores one character's stats as a ScriptableObject, with small helpers for damage, full healing
 * and gold. Clone makes a separate instance that a battle can change without touching the asset.
 */
using UnityEngine;

public class Actor : ScriptableObject {
	public string name; //characters name
	public int health;
	public int maxHealth;
	public int magic;
	public int maxMagic;
	public int gold;
	public int level;
	public int exp;
	public int points; //used to update max values
	public Vector2 attackRange = Vector2.one; //x is min value, y is max value
	public int skill;
	public int weapon;
	public int active; //active hero in hud
	public bool dead;
	public bool isHero;
	public bool isBoss;
	public bool[] questArray;
	GameObject main;
	SaveLoad sl;

	void Start(){
		
	}

	//Read-only, returns whether the actor if alive or not
	public bool alive{
		// Zero counts as not alive, and DecreaseHealth never takes health below zero.
		get {return health > 0;}
	}
		
	public void DecreaseHealth(int value){
		// Clamps at 0: 5 health minus 8 damage gives 0, not -3. A negative value raises health.
		health = Mathf.Max(health - value, 0);
	}


	public void ResetHealth(){ //Actor should be reset after battle or on load.
		health = maxHealth;
	}

	public void IncreaseGold(int value){
		gold += value; //increases gold
	}

	//Support method used to clone actor
	public T Clone<T>()where T:Actor{
		// CreateInstance makes a new T and the fields are then copied one by one; maxMagic,
		// isHero, isBoss and questArray are not among them, so they keep their defaults.
		T clone = CreateInstance<T> ();
		clone.name = name;
		clone.health = health;
		clone.maxHealth = maxHealth;
		clone.magic = magic;
		clone.gold = gold;
		clone.level = level;
		clone.exp = exp;
		clone.points = points;
		clone.attackRange = attackRange;
		clone.skill = skill;
		clone.weapon = weapon;
		clone.active = active;
		clone.dead = dead;
		return clone;
	}
}
