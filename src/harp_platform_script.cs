using UnityEngine;

/// <summary>
/// Raises this platform once all four cannon targets have been hit.
/// </summary>
public class harp_platform_script : MonoBehaviour
{
    // Start is called before the first frame update

    public Rigidbody rb;

    public float forceY;

    public float max_height;

     public CannonTargetPlatformScript access_target_platform_script; // Access the attached script to this object
     public CannonTargetPlatformScript_2 access_target_platform_script_2; // Access the attached script to this object
     public CannonTargetPlatformScript_3 access_target_platform_script_3; // Access the attached script to this object
     public CannonTargetPlatformScript_4 access_target_platform_script_4; // Access the attached script to this object

     private AudioSource solved_puzzle_or_obstacle_sound_effect;

     private float timer_for_solved_puzzle_or_obstacle_sound_effect;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
         AudioSource[] audioSources = GetComponents<AudioSource>();
        
        solved_puzzle_or_obstacle_sound_effect = audioSources[0];
    }

    // Update is called once per frame
    void Update()
    {
         if (access_target_platform_script.cannon_fireball_hit_target_platform && access_target_platform_script_2.cannon_fireball_hit_target_platform
          && access_target_platform_script_3.cannon_fireball_hit_target_platform && access_target_platform_script_4.cannon_fireball_hit_target_platform
          ) {
            Vector3 v = transform.position;
             // Rises forceY units per second up to max_height. For example, forceY 2 at 60 fps adds
             // about 0.033 per frame.
             v.y = Mathf.Min(v.y + (forceY * Time.deltaTime), max_height);
            transform.position = v;

            // Starts counting only once all four targets report a hit.
            timer_for_solved_puzzle_or_obstacle_sound_effect += Time.deltaTime;

            // The sound starts once, between 0.7 and 0.8 s after that moment.
            if (timer_for_solved_puzzle_or_obstacle_sound_effect > 0.7 && timer_for_solved_puzzle_or_obstacle_sound_effect < 0.8 && !solved_puzzle_or_obstacle_sound_effect.isPlaying) {
                solved_puzzle_or_obstacle_sound_effect.Play();
            }
             
          }
    }
}
