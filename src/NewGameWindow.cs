/*
 * Plays the new-game intro as a timed state machine in Update and then starts a fresh Knight save.
 * delay adds up frame time and is reset at each stage change. story picks the stage: door rising,
 * knight walking in, six dialogue pages, then StartGame. SlashEffect spawns three slash prefabs
 * early in the scene, tracked by its own counter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NewGameWindow : GenericWindow {

    public GameObject main;
    private SaveLoad sl;

    [Header("GameObjects")]
    public GameObject knight;
    [Header("GameObjects")]
    public GameObject door;

    [Header("GameObjects")]
    public GameObject textBorder;

    //Text
    [Header("Text")]
    [Space]
    public Text mainText;

    //Animator
    private Animator knightAnim;

    public GameObject[] slashes;
    public GameObject slashPF;
    //Execution stuff
    private float delay = 0;
    /// <summary>
    /// Stage 0 is the door rising, 1 the knight walking in, 2 to 7 the dialogue pages, and 8 starts
    /// the game.
    /// </summary>
    private int story = 0;
    private string message;
    /// <summary>
    /// Counts spawned slashes from 0 to 3. Once it reaches 3, SlashEffect spawns nothing more.
    /// </summary>
    private int slashTiming = 0;
    // Use this for initialization

    void Start () {
        knightAnim = knight.GetComponent<Animator>();
    }
	
    void Update () {
        sl = main.GetComponent<SaveLoad>();
        delay += Time.smoothDeltaTime;

        SlashEffect();

        if (slashTiming == 3) {
           
    
        }

        // The door starts rising once delay reaches 1 second and climbs 6 units per second, about
        // 0.1 per frame at 60 frames per second, until its local y reaches 54.
        if (door.transform.localPosition.y <= 54f && delay >= 1) {
            door.transform.position += new Vector3(0,6 * Time.deltaTime,0);
        }

        if (door.transform.localPosition.y >= 54f && story == 0) {
            story = 1;
        }

        if(story == 1) {
            knight.SetActive(true);
            knightAnim.SetBool("animate", true);
            knight.transform.position -= new Vector3(0, 6 * Time.deltaTime, 0);
            knight.transform.localScale += new Vector3(0.001f, 0.001f);
            // The walk ends when local y drops below 4. delay is zeroed so that the first page's
            // 5-second wait counts from the knight's arrival.
            if(knight.transform.localPosition.y < 4) {
                knightAnim.SetBool("animate", false);
                delay = 0;
                story = 2;
            }
        } 
        else if(story == 2) { 
            textBorder.SetActive(true);
            mainText.text = "Welcome to Combat Wear! \n and Thank you for supporting \nBranoRia!";
            if (delay > 5) {
                story = 3;
                delay = 0;
            }
        }
        else if (story == 3) {
            mainText.text = "My name is Knight! \n and you may have noticed some \n fighting back there.";
            // Each page stays until delay passes 5 seconds, except the last, which waits 3.
            ChangeStory(5, 4);
        }
        else if (story == 4) {
            mainText.text = "Actually I'm a squire... \nbut listen, the monsters \n are causing a problem.";
            ChangeStory(5, 5);
        }
        else if (story == 5) {
            mainText.text = "The king needs our assistance. \nOur towns are being raided and \n we need to do something.";
            ChangeStory(5, 6);
        }
        else if (story == 6) {
            mainText.text = "Who knows, if we succeed... \nI might be Knighted! \n ohh and one more thing";
            ChangeStory(5, 7);
        }
        else if (story == 7) {
            mainText.text = "Our Castle doesn't like to \nstay in one place. \n Good luck!";
            ChangeStory(3, 8);
        }
        else if(story == 8) {
            StartGame();    
        }

    }

    private void SlashEffect() {
        // Slashes go out at set times: the first on a frame with delay under 1, the second after
        // 1.8 seconds and the third after 2.6. Each is parented to its own anchor in slashes,
        // which therefore needs at least three entries.
        if (slashTiming == 0 && delay < 1) {
            GameObject o = GameObject.Instantiate(slashPF);
            o.transform.position = slashes[0].transform.position;
            o.transform.parent = slashes[0].transform;
            slashTiming++;
        } else if (slashTiming == 1 && delay > 1.8f) {
            GameObject o = GameObject.Instantiate(slashPF);
            o.transform.position = slashes[1].transform.position;
            o.transform.parent = slashes[1].transform;
            slashTiming++;
        } else if (slashTiming == 2 && delay > 2.6f) {
            GameObject o = GameObject.Instantiate(slashPF);
            o.transform.position = slashes[2].transform.position;
            o.transform.parent = slashes[2].transform;
            slashTiming++;
        }
    }

    private void ChangeStory(float time, int next) {
        // The test is strictly greater, so with time 5 the switch happens on the first frame past
        // 5 seconds. Zeroing delay starts the next page's clock.
        if (delay > time) {
            story = next;
            delay = 0;
        }
    }

    public void StartGame() {
        sl.gameActive = true;
        PlayerPrefs.SetInt("Continue", 1);
        PlayerPrefs.SetInt("Class", 0);
        // Stats are reset before hero 0 is marked active, so the save written by SaveAllInfo keeps
        // the Knight active.
        sl.ResetActorStats();
        sl.playerClass = 0;
        sl.heroActors[0].active = 1;
        sl.SaveAllInfo();
        sl.SetAllInfo();
        OnNextWindow();
    }
}
