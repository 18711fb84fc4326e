using UnityEngine;

/// <summary>
/// One of four targets. It records a fireball hit that CannonScript, Cannon_and_all_elements and
/// harp_platform_script poll every frame.
/// </summary>
public class CannonTargetPlatformScript : MonoBehaviour
{
    // Start is called before the first frame update
    public bool cannon_fireball_hit_target_platform;
    public Collider collider; // Access the collider componant attached to this object
    public Renderer renderer; // Access the renderer componant attached to this object

    private AudioSource cannon_target_platform_was_hit_sound_effect;
    void Start()
    {
  
        cannon_fireball_hit_target_platform = false;
  
        collider = GetComponent<Collider>();
        collider.enabled = true; // Enable collider on object when game starts

        renderer = GetComponent<Renderer>();
        renderer.enabled = true;

        AudioSource[] audioSources = GetComponents<AudioSource>();
        
        cannon_target_platform_was_hit_sound_effect = audioSources[0];

    }

    // Update is called once per frame
    void Update()
    {
        
    }

     void OnCollisionEnter(Collision other)
     {
        // Only objects tagged cannon_fireball count as a hit.
        if (other.gameObject.tag == "cannon_fireball") {
            cannon_fireball_hit_target_platform = true;
             // Disabling the collider stops further contacts, so the flag, hiding and sound happen
             // once.
             collider.enabled = false;
             renderer.enabled = false;
             cannon_target_platform_was_hit_sound_effect.Play();
        }
     }
}
