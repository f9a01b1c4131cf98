/*
 * Walks its object over a tile map, one tile a step. The map is an int array of tile types, width
 * by height, indexed with PosUtil; y grows downward on the map, so a step up is -1 and the object
 * stands at -y tiles. MoveInDirection starts a step unless one is under way or it would leave the
 * map: moveActionCallBack is called as the step starts, the object slides there over the next
 * frames, and tileActionCallBack then gets the type of the tile reached.
 */
using System;
using UnityEngine;

public class MapMovementController : MonoBehaviour {
	public int[] map;
	public int width;
	public int height;
	public int x;
	public int y;
	public float tileSize = 16f;
	public float speed = 4f; //tiles per second
	public Action moveActionCallBack;
	public Action<int> tileActionCallBack;
	bool moving;

	/// <summary>
	/// Player's 1.49 factor truncates to one tile.
	/// </summary>
	public void MoveInDirection(Vector2 dir){
		int nextX = x + (int)dir.x;
		int nextY = y + (int)dir.y;
		if (moving || nextX < 0 || nextY < 0 || nextX >= width || nextY >= height) {return;}
		x = nextX;
		y = nextY;
		moving = true;
		if (moveActionCallBack != null) {moveActionCallBack ();}
	}

	/// <summary>
	/// Stands the object on a tile at once, with no step and no callback.
	/// </summary>
	public void Place(int tileX, int tileY){
		x = tileX;
		y = tileY;
		moving = false;
		transform.localPosition = TilePosition ();
	}

	void Update(){
		if (!moving) {return;}
		Vector3 target = TilePosition ();
		transform.localPosition = Vector3.MoveTowards (transform.localPosition, target, speed * tileSize * Time.deltaTime);
		if (transform.localPosition.x == target.x && transform.localPosition.y == target.y) {
			moving = false;
			int index;
			PosUtil.CalculateIndex (x, y, width, out index);
			if (tileActionCallBack != null) {tileActionCallBack (map [index]);}
		}
	}

	Vector3 TilePosition(){
		return new Vector3 (x * tileSize, -y * tileSize, 0);
	}
}
