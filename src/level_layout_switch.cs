/*
 * Floor switch 1 of a set of four. A Player landing on it marks it pressed and clears the pressed
 * flags of switches 2 to 4. Update then sets its material from that flag every frame.
 */
using UnityEngine;

public class level_layout_switch : MonoBehaviour
{
    // Start is called before the first frame update

    public bool player_stepped_on_switch;

    public bool switch_1_pressed;

    public level_layout_switch_2 check_if_switch_2_is_pressed;
    public level_layout_switch_3 check_if_switch_3_is_pressed;
    public level_layout_switch_4 check_if_switch_4_is_pressed;

    public Material switch_pressed_color;
    public Material switch_not_pressed_color;
    public Renderer Renderer;

     private AudioSource player_step_on_switch_sound;
    

    void Start()
    {
        switch_1_pressed = false;
        Renderer = GetComponent<Renderer>();
         AudioSource[] audioSources = GetComponents<AudioSource>();
        
        player_step_on_switch_sound = audioSources[0];
    }

    // Update is called once per frame
    void Update()
    {
        if (switch_1_pressed) {
              Renderer.material = switch_pressed_color;
        }

        if (!switch_1_pressed) {
              Renderer.material = switch_not_pressed_color;
        }
    }

     void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player") {
            player_stepped_on_switch = true;
            // This is not cleared on exit, so the switch stays pressed after the Player steps off.
            switch_1_pressed = true;

            // After this, switch 1 is the only one of the four marked pressed. That turns off the
            // saxophone and flute conditions, which read switches 3 and 4.
            check_if_switch_2_is_pressed.switch_2_pressed = false;
            check_if_switch_3_is_pressed.switch_3_pressed = false;
            check_if_switch_4_is_pressed.switch_4_pressed = false;

             player_step_on_switch_sound.Play();
        }
    }

     void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Player") {
            player_stepped_on_switch = false;
    
           
        }
    }
}
