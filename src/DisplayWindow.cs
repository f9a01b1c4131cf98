using UnityEngine;
using UnityEngine.UI;


// A test window designed to be very simple
// Whenever this window is open, it will close after 2 seconds
public class DisplayWindow : GenericWindow {
    // ================================================================================

    public float closeDelay = 2f;

    // --------------------------------------------------------------------------------

    private float delay;
    private bool closing;

    private Text textInstance;

    public string text {
        set {
            this.textInstance.text = value;
        }
    }

    // ================================================================================

    protected override void Awake() {
        this.textInstance = this.GetComponentInChildren<Text>();
        base.Awake();
    }

    public override void Open() {
        base.Open();

        this.closing = true;
        delay = 0f;
    }

    // Update is called once per frame
    void Update() {
        // Increment a timer when we are closing
        // When we have closed, we will stop incrementing this timer
        if( this.closing ) {
            delay += Time.deltaTime;
            // If the timer has passed the threshold,
            // we close this window and stop the timer
            if( delay >= closeDelay ) {
                Close();
                this.closing = false;
            }
        }
    }
}
