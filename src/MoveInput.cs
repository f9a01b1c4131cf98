/*
 * Button handlers that each find the object tagged Player when called and set one direction flag
 * on its Player component. Nothing here clears the flags.
 */
using UnityEngine;

public class MoveInput : MonoBehaviour {

    public MoveInput() {

    }

    public void moveUp() {
        // The lookup runs on every press, so these handlers keep no reference and need a tagged
        // Player object in the scene.
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        Player p = playerObject.GetComponent<Player>();
        p.up = true;
    }
    public void moveDown() {
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        Player p = playerObject.GetComponent<Player>();
        p.down = true;
    }
    public void moveLeft() {
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        Player p = playerObject.GetComponent<Player>();
        p.left = true;
    }
    public void moveRight() {
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        Player p = playerObject.GetComponent<Player>();
        p.right = true;
    }
}
