/*
 * One of four floor boxes that must be stepped on in order, and this one is the first. The boxes
 * read and clear each other's triggered flags. A Player landing here while boxes 2 to 4 are all
 * unset marks this box correct, and any other collision resets all four boxes.
 */
using UnityEngine;

public class cube1_first_puzzle : MonoBehaviour
{
    public Material box_hit_correct_color;
    public Material box_default_color;
    public Renderer Renderer;

    public bool box_1_triggered;

    public cube2_first_puzzle AccessCube2;
public cube3_first_puzzle AccessCube3;
public cube4_first_puzzle AccessCube4;

    // Start is called before the first frame update

    public AudioSource box_hit_correct_sound;
    void Start()
    {
        Renderer = GetComponent<Renderer>();
         AudioSource[] audioSources = GetComponents<AudioSource>();
        
        // Needs at least one AudioSource on the object; index 0 becomes the correct-hit sound.
        box_hit_correct_sound = audioSources[0];
    }

    // Update is called once per frame
    void Update()
    {
       // While any later box shows its wrong material, this box is held at the default material
       // every frame.
       if (AccessCube2.Wrong_Cube || AccessCube3.Wrong_Cube || AccessCube4.Wrong_Cube) {
            Renderer.material = box_default_color;
        }
    }

     void OnCollisionEnter(Collision other)
    {
       if (other.gameObject.tag == "Player" && AccessCube2.box_2_triggered == false && AccessCube3.box_3_triggered == false && AccessCube4.box_4_triggered == false) {
           
            Renderer.material = box_hit_correct_color;
           box_1_triggered = true;
           box_hit_correct_sound.Play();
        } else {
            // Both an out-of-order Player landing and any non-Player collision reach this branch.
            box_1_triggered = false;
            Renderer.material = box_default_color;
            AccessCube2.box_2_triggered = false;
            AccessCube2.Renderer.material = box_default_color;
            AccessCube3.box_3_triggered = false;
            AccessCube3.Renderer.material = box_default_color;
            AccessCube4.box_4_triggered = false;
            AccessCube4.Renderer.material = box_default_color;

        }
    }
}
