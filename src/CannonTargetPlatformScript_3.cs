using UnityEngine;

/// <summary>
/// Third of four targets. Its hit flag is combined with the other three by the cannon, its parent
/// object and the harp platform.
/// </summary>
public class CannonTargetPlatformScript_3 : MonoBehaviour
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
        // Any object not tagged cannon_fireball is ignored.
        if (other.gameObject.tag == "cannon_fireball") {
            cannon_fireball_hit_target_platform = true;
             // With the collider off, later fireballs pass through, so the hit sound plays only
             // once.
             collider.enabled = false;
             renderer.enabled = false;
             cannon_target_platform_was_hit_sound_effect.Play();
        }
     }
}
