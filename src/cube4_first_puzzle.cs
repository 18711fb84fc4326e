/*
 * Last box of the four-box stepping order, and the holder of the solved state. A Player landing
 * here with boxes 1 to 3 all set sets boxes_correct_order, which boxes 2 and 3 read. Any other
 * collision resets the boxes and marks this one wrong. While solved, Update paints the boxes,
 * silences the per-box sounds and plays the solved sound once.
 */
using UnityEngine;

public class cube4_first_puzzle : MonoBehaviour
{
    public Material box_hit_correct_color;
    public Material box_hit_wrong_color;
    public Material box_default_color;
    public Renderer Renderer;

    public bool box_4_triggered;

    public cube1_first_puzzle AccessCube1;
    public cube2_first_puzzle AccessCube2;
    public cube3_first_puzzle AccessCube3;

    /// <summary>
    /// Only a successful landing sets this, and nothing in this class clears it, so the solved
    /// state persists.
    /// </summary>
    public bool boxes_correct_order;

    private float Timer;
    public float TimeChangesToDefaultColor;
    public bool Wrong_Cube;
    public AudioSource box_hit_correct_sound;
    public AudioSource box_hit_wrong_sound;

    private AudioSource solved_puzzle_or_obstacle_sound_effect;

    /// <summary>
    /// Seconds since solving; it grows only while boxes_correct_order is true.
    /// </summary>
    private float timer_for_solved_puzzle_or_obstacle_sound_effect;
    void Start()
    {
       Renderer = GetComponent<Renderer>();
         AudioSource[] audioSources = GetComponents<AudioSource>();
        
        box_hit_correct_sound = audioSources[0];
        box_hit_wrong_sound = audioSources[1];
        // Requires three AudioSources, in order: correct, wrong, solved.
        solved_puzzle_or_obstacle_sound_effect = audioSources[2];

    }

    // Update is called once per frame
    void Update()
    {
         if (Wrong_Cube== true) {
            Renderer.material = box_hit_wrong_color;
            Timer += Time.deltaTime;
             if (Timer >= TimeChangesToDefaultColor) {
                Timer = 0;
                Renderer.material = box_default_color; // If the player didn't step on the correct box and got one of the 4 right, reset red to previous correct colored boxes
                Wrong_Cube = false;
            }
        }

        // This runs every frame after solving, so the Stop calls keep cutting any box sound that
        // starts. Only this box's own correct sound is left to play.
        if (boxes_correct_order) {
            Renderer.material = box_hit_correct_color;
            box_hit_wrong_sound.Stop();
            // Box 3 sets its own color from boxes_correct_order in its Update, so only boxes 1 and
            // 2 are painted here.
            AccessCube1.Renderer.material = box_hit_correct_color;
            AccessCube2.Renderer.material = box_hit_correct_color;
            AccessCube1.box_hit_correct_sound.Stop();
            AccessCube2.box_hit_correct_sound.Stop();
            AccessCube3.box_hit_correct_sound.Stop();
            AccessCube2.box_hit_wrong_sound.Stop();
            AccessCube3.box_hit_wrong_sound.Stop();

            timer_for_solved_puzzle_or_obstacle_sound_effect += Time.deltaTime;

            // The sound starts once, between 0.2 and 0.3 s after the puzzle is solved.
            if (timer_for_solved_puzzle_or_obstacle_sound_effect > 0.2 && timer_for_solved_puzzle_or_obstacle_sound_effect < 0.3 && !solved_puzzle_or_obstacle_sound_effect.isPlaying) {
                solved_puzzle_or_obstacle_sound_effect.Play();
            }
            
        }

    }

     void OnCollisionEnter(Collision other)
    {
       if (other.gameObject.tag == "Player" && AccessCube1.box_1_triggered && AccessCube2.box_2_triggered && AccessCube3.box_3_triggered) {
        
           Renderer.material = box_hit_correct_color;
           box_4_triggered = true;
           boxes_correct_order = true;
            box_hit_correct_sound.Play();
        } else {
            box_4_triggered = false;
            Renderer.material = box_default_color;
            AccessCube1.box_1_triggered = false;
            AccessCube1.Renderer.material = box_default_color;
            AccessCube2.box_2_triggered = false;
            AccessCube2.Renderer.material = box_default_color;
            AccessCube3.box_3_triggered = false;
            AccessCube3.Renderer.material = box_default_color;
        }
       
       // As in boxes 2 and 3, the else branch clears box 3. Every failed Player landing therefore
       // marks this box wrong, and a successful one does not.
       if (other.gameObject.tag == "Player" && AccessCube3.box_3_triggered == false) {
           Wrong_Cube = true;
            box_hit_wrong_sound.Play();
       }
    }
}
