/*
 * Starts visible and solid, disappears once the player stands on switch 3, and reappears once the
 * player stands on switch 1, 2 or 4. Update polls each switch's player_stepped_on_switch flag
 * every frame; nothing here resets the cover, so it keeps its last state after the player steps
 * off.
 */
using UnityEngine;

public class musical_note_purple_cover : MonoBehaviour
{
    public Collider collider;
    public Renderer renderer;

    public level_layout_switch find_out_if_switch_1_is_on;
    public level_layout_switch_2 find_out_if_switch_2_is_on;
    public level_layout_switch_4 find_out_if_switch_4_is_on;
    public level_layout_switch_3 Finding_Out_If_Switch_Pressed;

    // Start is called before the first frame update
    void Start()
    {
        collider = GetComponent<Collider>();
        collider.enabled = true;

        renderer = GetComponent<Renderer>();
        renderer.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Finding_Out_If_Switch_Pressed.player_stepped_on_switch)
        {
            collider.enabled = false;
            renderer.enabled = false;
        }

        // These show checks run after the hide check, so if switch 3 and another switch both
        // report a player in one frame, the cover stays visible.
        if (find_out_if_switch_1_is_on.player_stepped_on_switch)
        {
            collider.enabled = true;
            renderer.enabled = true;
        }

        if (find_out_if_switch_2_is_on.player_stepped_on_switch)
        {
            collider.enabled = true;
            renderer.enabled = true;
        }

        if (find_out_if_switch_4_is_on.player_stepped_on_switch)
        {
            collider.enabled = true;
            renderer.enabled = true;
        }

      
    }
}
