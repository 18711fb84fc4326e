/*
 * Third box of the four-box stepping order. A Player landing counts only when boxes 1 and 2 are
 * set and box 4 is not. Otherwise all four boxes reset and this box shows its wrong material until
 * its timer runs out. After the order is complete it keeps the correct color.
 */
using UnityEngine;

public class cube3_first_puzzle : MonoBehaviour
{
    public Material box_hit_correct_color;
    public Material box_hit_wrong_color;
    public Material box_default_color;
    public Renderer Renderer;

    public bool box_3_triggered;

    public cube1_first_puzzle AccessCube1;
    public cube2_first_puzzle AccessCube2;
    public cube4_first_puzzle AccessCube4;

    private float Timer;
    public float TimeChangesToDefaultColor;
    public bool Wrong_Cube;
    public AudioSource box_hit_correct_sound;
    public AudioSource box_hit_wrong_sound;


    void Start()
    {
       Renderer = GetComponent<Renderer>();
         AudioSource[] audioSources = GetComponents<AudioSource>();
        
        // Expects two AudioSources: first the correct sound, then the wrong sound.
        box_hit_correct_sound = audioSources[0];
        box_hit_wrong_sound = audioSources[1];
    }

    // Update is called once per frame
    void Update()
    {
        if (Wrong_Cube== true) {
            Renderer.material = box_hit_wrong_color;
            // Time spent in the wrong state; reaching TimeChangesToDefaultColor restores the
            // default material and clears the flag.
            Timer += Time.deltaTime;
             if (Timer >= TimeChangesToDefaultColor) {
                Timer = 0;
                Renderer.material = box_default_color; // If the player didn't step on the correct box and got one of the 4 right, reset red to previous correct colored boxes
                Wrong_Cube = false;
            }
        }

        if (AccessCube4.boxes_correct_order) {
            Renderer.material = box_hit_correct_color;
        }
    }

     void OnCollisionEnter(Collision other)
    {
       if (other.gameObject.tag == "Player" && AccessCube1.box_1_triggered && AccessCube2.box_2_triggered && 
       AccessCube4.box_4_triggered == false) {
           Renderer.material = box_hit_correct_color;
           box_3_triggered = true;
            box_hit_correct_sound.Play();
        } else {
            box_3_triggered = false;
            Renderer.material = box_default_color;
            AccessCube1.box_1_triggered = false;
            AccessCube1.Renderer.material = box_default_color;
            AccessCube2.box_2_triggered = false;
            AccessCube2.Renderer.material = box_default_color;
            AccessCube4.box_4_triggered = false;
            AccessCube4.Renderer.material = box_default_color;

        }
        // A successful Player landing leaves box 2 set and skips this. A failed one runs the else
        // branch, which clears box 2, so every failed Player landing marks this box wrong.
        if(other.gameObject.tag == "Player" && AccessCube2.box_2_triggered == false) {
           Wrong_Cube = true;
            box_hit_wrong_sound.Play();
        }
    }
}
