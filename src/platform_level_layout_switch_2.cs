/*
 * Starts hidden and non-solid, appears once the player stands on switch 2, and hides again once
 * the player stands on switch 1, 3 or 4. Update polls each switch's player_stepped_on_switch flag
 * every frame; nothing here resets the platform, so it keeps its last state after the player steps
 * off.
 */
using UnityEngine;

public class platform_level_layout_switch_2 : MonoBehaviour
{
    public Collider collider;
    public Renderer renderer;

    public bool is_switch_1_on;

    public level_layout_switch find_out_if_switch_1_is_on;
    public level_layout_switch_3 find_out_if_switch_3_is_on;
    public level_layout_switch_4 find_out_if_switch_4_is_on;

    public level_layout_switch_2 Finding_Out_If_Switch_Pressed;

    // Start is called before the first frame update
    void Start()
    {
        collider = GetComponent<Collider>();
        collider.enabled = false;
        renderer = GetComponent<Renderer>();
        renderer.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Finding_Out_If_Switch_Pressed.player_stepped_on_switch)
        {
            collider.enabled = true;
            renderer.enabled = true;
        }

        // These hide checks run after the show check, so if switch 2 and another switch both
        // report a player in one frame, hiding wins.
        if (find_out_if_switch_1_is_on.player_stepped_on_switch)
        {
            collider.enabled = false;
            renderer.enabled = false;
        }
        
        if (find_out_if_switch_3_is_on.player_stepped_on_switch)
        {
            collider.enabled = false;
            renderer.enabled = false;
        }
        if (find_out_if_switch_4_is_on.player_stepped_on_switch)
        {
            collider.enabled = false;
            renderer.enabled = false;
        }
    }
}
