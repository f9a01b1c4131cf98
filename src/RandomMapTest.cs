/*
 * Makes the field's random map (plain tiles, some dungeons and one village), hands it to the
 * player's MapMovementController and handles each tile the player reaches: every step is counted;
 * the village saves, opens the castle and then moves to another tile for the next outing; a
 * dungeon is counted, may hold the Necromancer's skull while it is not found, and starts a battle;
 * a plain tile starts one now and then. Tiles within distance of the player are revealed as he
 * walks; distance is 3 plus 2 a scout tier, set again each time the field opens. Battles come in
 * through StartCampaign, against tempActor with its sprite on monsterImage, from here and from
 * CampaignWindow.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomMapTest : MonoBehaviour {
	public const int plainTile = 0;
	public const int dungeonTile = 1;
	public const int villageTile = 2;

	public GameObject main;
	public GameObject field;
	public GameObject player;
	public int width = 20;
	public int height = 20;
	public int dungeons = 10;
	public int distance = 3;
	public int encounterChance = 10; //percent on a plain tile
	public int skullChance = 20; //percent in a dungeon
	public int[] tiles;
	public bool[] revealed;

	[Header("Battle")]
	public Image monsterImage;
	public Actor tempActor;
	public Actor[] fieldMonsters;
	public Sprite[] fieldMonsterImages;

	SaveLoad sl;
	WindowManager manager;
	MapMovementController mmc;
	bool onField;

	void Start(){
		sl = main.GetComponent<SaveLoad> ();
		manager = main.GetComponent<WindowManager> ();
		mmc = player.GetComponent<MapMovementController> ();
		mmc.tileActionCallBack += OnTile;

		tiles = new int[width * height];
		revealed = new bool[width * height];
		mmc.map = tiles;
		mmc.width = width;
		mmc.height = height;
		mmc.Place (width / 2, height / 2);
		for (int i = 0; i < dungeons; i++) {tiles [RandomPlainTile ()] = dungeonTile;}
		tiles [RandomPlainTile ()] = villageTile;
	}

	void Update(){
		if (field.activeInHierarchy && !onField) {
			distance = 3 + (sl.upScout * 2);
			Reveal ();
		}
		onField = field.activeInHierarchy;
	}

	void OnTile(int type){
		sl.stepsTaken++;
		Reveal ();
		if (type == villageTile) {
			sl.villageFound = 1;
			tiles [System.Array.IndexOf (tiles, villageTile)] = plainTile;
			tiles [RandomPlainTile ()] = villageTile; //Our Castle doesn't like to stay in one place
			sl.SaveAllInfo ();
			manager.Open ((int)Windows.Castle);
			sl.LocalMessage ("You found the village! Welcome back Sire.");
		} else if (type == dungeonTile) {
			sl.dungeonsEntered++;
			bool skull = sl.necroSkull == 0 && Random.Range (0, 100) < skullChance;
			if (skull) {sl.necroSkull = 1;}
			sl.SaveAllInfo ();
			FieldBattle ();
			if (skull) {sl.LocalMessage ("You found a strange skull... The Necromancer may join you!");}
		} else if (Random.Range (0, 100) < encounterChance) {
			FieldBattle ();
		}
	}

	void FieldBattle(){
		int i = Random.Range (0, fieldMonsters.Length);
		monsterImage.sprite = fieldMonsterImages [i];
		monsterImage.rectTransform.localScale = new Vector3 (1f, 1f, 1f);
		tempActor = fieldMonsters [i].Clone<Actor> ();
		StartCampaign ();
	}

	public void StartCampaign(){
		manager.Open ((int)Windows.Battle);
	}

	public void CampaignMessage(string message){
		sl.LocalMessage (message);
	}

	void Reveal(){
		for (int i = 0; i < tiles.Length; i++) {
			int tileX, tileY;
			PosUtil.CalculatePos (i, width, out tileX, out tileY);
			int dx = tileX - mmc.x;
			int dy = tileY - mmc.y;
			if (dx * dx + dy * dy <= distance * distance) {revealed [i] = true;}
		}
	}

	int RandomPlainTile(){
		int index, playerIndex;
		PosUtil.CalculateIndex (mmc.x, mmc.y, width, out playerIndex);
		do {
			index = Random.Range (0, tiles.Length);
		} while (tiles [index] != plainTile || index == playerIndex);
		return index;
	}
}
