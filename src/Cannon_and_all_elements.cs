using UnityEngine;

/// <summary>
/// Hides the cannon once all four target platforms have reported a fireball hit.
/// </summary>
public class Cannon_and_all_elements : MonoBehaviour
{
    // Start is called before the first frame update
    public Collider collider; // Access the collider componant attached to this object
    public Renderer renderer; // Access the renderer componant attached to this object

     public CannonTargetPlatformScript access_target_platform_script; // Access the attached script to this object
     public CannonTargetPlatformScript_2 access_target_platform_script_2; // Access the attached script to this object
     public CannonTargetPlatformScript_3 access_target_platform_script_3; // Access the attached script to this object
     public CannonTargetPlatformScript_4 access_target_platform_script_4; // Access the attached script to this object
     
     /// <summary>
     /// Set once and never cleared here, so it stays true after the cannon is hidden.
     /// </summary>
     public bool all_cannon_target_platforms_were_hit;
    void Start()
    {
        collider = GetComponent<Collider>();
        collider.enabled = true; // Enable collider on object when game starts

        renderer = GetComponent<Renderer>();
        renderer.enabled = true;

        all_cannon_target_platforms_were_hit = false;
    
    }

    // Update is called once per frame
    void Update()
    {
          // Checked every frame, so all four platform references must be assigned in the
          // Inspector.
          if (access_target_platform_script.cannon_fireball_hit_target_platform && access_target_platform_script_2.cannon_fireball_hit_target_platform
          && access_target_platform_script_3.cannon_fireball_hit_target_platform && access_target_platform_script_4.cannon_fireball_hit_target_platform
          ) {
             all_cannon_target_platforms_were_hit = true;
             // Disabling the collider and renderer instead of destroying the object keeps this
             // script running.
             collider.enabled = false;
             renderer.enabled = false;
          }
        
    }
}
