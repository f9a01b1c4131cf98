/*
 * Turns arrow keys or the public direction flags into single moves on MapMovementController, and
 * plays the walk animation only between a move starting and a tile being reached.
 */
using UnityEngine;

/*
 * 控制人物移动的脚本
 */
public class Player : MonoBehaviour {
	private MapMovementController moveController;
	private Animator animator;

	/// <summary>
	/// One-shot requests set from outside; Update takes one per frame and clears it.
	/// </summary>
	[HideInInspector]
	public bool up;
	[HideInInspector]
	public bool down;
	[HideInInspector]
	public bool left;
	[HideInInspector]
	public bool right;

	void Start() {
		//取得Controller与animator
		moveController = GetComponent<MapMovementController>();
		// Move callbacks resume the animation and tile callbacks freeze it again.
		moveController.moveActionCallBack += this.OnMove;
		moveController.tileActionCallBack += this.OnTile;
		animator = GetComponent<Animator>();

		//停止播放动画
		animator.speed = 0;
	}

	private void OnMove () {
		//当移动时播放
		animator.speed = 1;
	}

	private void OnTile(int type) {
		//当停下来时停止播放
		animator.speed = 0;
	}

	void Update () {
		
		Vector2 dir = Vector2.zero;

		// Handles only one direction per frame, checked in the order up, down, left, right; up
		// gives negative y and down gives positive y.
		if (Input.GetKeyDown(KeyCode.UpArrow) || up) {
			dir.y = -1;
			up = false;
		} else if (Input.GetKeyDown(KeyCode.DownArrow) || down) {
			dir.y = 1;
			down = false;
		} else if (Input.GetKeyDown(KeyCode.LeftArrow) || left) {
			dir.x = -1;
			left = false;
		} else if (Input.GetKeyDown(KeyCode.RightArrow) || right) {
			dir.x = 1;
			right = false;
		}

		//移动
		if (dir.x != 0 || dir.y != 0) { 
			moveController.MoveInDirection (dir * 1.49f);
		}
	}
}
