using UnityEngine;

public class FlipScreen : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }
}
