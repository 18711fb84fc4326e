/*
 * Second box of the four-box stepping order. A Player landing counts only when box 1 is set and
 * boxes 3 and 4 are not. Otherwise all four boxes reset and this box shows its wrong material for
 * TimeChangesToDefaultColor seconds. Once box 4 reports the full order, this box shows the correct
 * color every frame.
 */
using UnityEngine;

public class cube2_first_puzzle : MonoBehaviour
{
    public Material box_hit_correct_color;
    public Material box_hit_wrong_color;
    public Material box_default_color;
    public Renderer Renderer;

    public bool box_2_triggered;

    public cube1_first_puzzle AccessCube1;
    public cube3_first_puzzle AccessCube3;
    public cube4_first_puzzle AccessCube4;

    private float Timer;
    public float TimeChangesToDefaultColor;
    public bool Wrong_Cube;
    public AudioSource box_hit_correct_sound;
    public AudioSource box_hit_wrong_sound;

    // Start is called before the first frame update
    void Start()
    {
        Renderer = GetComponent<Renderer>();
         AudioSource[] audioSources = GetComponents<AudioSource>();
        
        // Needs two AudioSources: index 0 is the correct sound and index 1 is the wrong sound.
        box_hit_correct_sound = audioSources[0];
        box_hit_wrong_sound = audioSources[1];
    }

    // Update is called once per frame
    void Update()
    {
        // With TimeChangesToDefaultColor 1 at 60 fps, the wrong material stays for about 60 frames
        // before the default returns and the flag clears.
        if (Wrong_Cube == true) {
            Renderer.material = box_hit_wrong_color;
            Timer += Time.deltaTime;
             if (Timer >= TimeChangesToDefaultColor) {
                Timer = 0;
                Renderer.material = box_default_color; // If the player didn't step on the correct box and got one of the 4 right, reset red to previous correct colored boxes
                Wrong_Cube = false;
            }
        }

        // This runs after the wrong-color block, so the solved color wins within the same frame.
        if (AccessCube4.boxes_correct_order) {
            Renderer.material = box_hit_correct_color;
        }
       
    }

     void OnCollisionEnter(Collision other)
    {
       if (other.gameObject.tag == "Player" && AccessCube1.box_1_triggered && AccessCube3.box_3_triggered == false && 
       AccessCube4.box_4_triggered == false) {
           Renderer.material = box_hit_correct_color;
           box_2_triggered = true;
           box_hit_correct_sound.Play();
        } else {
            box_2_triggered = false;
            Renderer.material = box_default_color;
            AccessCube1.box_1_triggered = false;
            AccessCube1.Renderer.material = box_default_color;
            AccessCube3.box_3_triggered = false;
            AccessCube3.Renderer.material = box_default_color;
            AccessCube4.box_4_triggered = false;
            AccessCube4.Renderer.material = box_default_color;

        }

         // The else branch above clears boxes 1, 3 and 4, so for any Player collision this test
         // holds exactly when the first test failed.
         if (other.gameObject.tag == "Player" && AccessCube1.box_1_triggered == false && AccessCube3.box_3_triggered == false && 
       AccessCube4.box_4_triggered == false) {
           Wrong_Cube = true;
            box_hit_wrong_sound.Play();
        }
    }
}
