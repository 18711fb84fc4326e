/*
 * A floor switch that shows one of two materials depending on its pressed flag, which Update
 * reapplies every frame. When an object tagged Player collides with it, it sets both its flags,
 * clears the pressed flags of the other three switches and plays a sound. player_stepped_on_switch
 * holds only while the player stays in contact and is what the platforms and covers poll, while
 * switch_4_pressed stays set after the player leaves until switch 2 or 3 clears it.
 */
using UnityEngine;

public class level_layout_switch_4 : MonoBehaviour
{
    public bool player_stepped_on_switch;
    public bool switch_4_pressed;

    public level_layout_switch check_if_switch_1_is_pressed;
    public level_layout_switch_2 check_if_switch_2_is_pressed;
    public level_layout_switch_3 check_if_switch_3_is_pressed;

    public Material switch_pressed_color;
    public Material switch_not_pressed_color;

    public Renderer Renderer;

    AudioSource player_step_on_switch_sound;

    // Start is called before the first frame update
    void Start()
    {
        switch_4_pressed = false;

        Renderer = GetComponent<Renderer>();

        AudioSource[] audioSource;
        audioSource = GetComponents<AudioSource>();
        // Needs at least one AudioSource on this object, and the first one returned is used; with
        // none, indexing the empty array throws.
        player_step_on_switch_sound = audioSource[0];
    }

    // Update is called once per frame
    void Update()
    {
        if (switch_4_pressed)
        {
            Renderer.material = switch_pressed_color;
        }
        if (!switch_4_pressed)
        {
            Renderer.material = switch_not_pressed_color;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            player_stepped_on_switch = true;
            switch_4_pressed = true;

            check_if_switch_1_is_pressed.switch_1_pressed = false;
            check_if_switch_2_is_pressed.switch_2_pressed = false;
            check_if_switch_3_is_pressed.switch_3_pressed = false;
            player_step_on_switch_sound.Play();

        }
    }

    private void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
          
            // Only the contact flag is cleared here, so the switch keeps its pressed material
            // after the player steps off.
            player_stepped_on_switch = false;
         
        }
    }
}
