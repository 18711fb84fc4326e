using UnityEngine;

/// <summary>
/// While the area trigger is active, this fires a CannonBall at the Player every passedTime
/// seconds.
/// </summary>
public class CannonScript : MonoBehaviour
{
    // Start is called before the first frame update

    public int speed = 30;

    public GameObject CannonBall;

    public float passedTime;

    /// <summary>
    /// Only accumulates while the cannon is active. Leaving the area pauses the countdown without
    /// resetting it.
    /// </summary>
    float timer;

    GameObject player;

    public cannon_area_trigger_script access_cannon_area_trigger_script; // Access the attached script to this object
    public CannonTargetPlatformScript access_cannon_target_platform_script; // Access the attached script to this object
    public CannonTargetPlatformScript_2 access_cannon_target_platform_script_2; // Access the attached script to this object
    public CannonTargetPlatformScript_3 access_cannon_target_platform_script_3; // Access the attached script to this object
    public CannonTargetPlatformScript_4 access_cannon_target_platform_script_4; // Access the attached script to this object

    public bool cannon_stopped_firing_permanately;

    private AudioSource cannon_fire_sound;
 


    void Start()
    {
        player = GameObject.Find("Player");

        cannon_stopped_firing_permanately = false;

        AudioSource[] audioSources = GetComponents<AudioSource>();
        
        // The first AudioSource on this object is the fire sound, so at least one must be
        // attached.
        cannon_fire_sound = audioSources[0];
    }

    // Update is called once per frame
    void Update()
    {
        if (access_cannon_area_trigger_script.activate_cannon && !cannon_stopped_firing_permanately) {
            timer += Time.deltaTime;
             if (player != null) {
            transform.LookAt(player.transform.position);
        }
        
        else {
            transform.LookAt(new Vector3(0,0,0));
        }

        if (timer >= passedTime) {
           GameObject newCannonBall = Instantiate(CannonBall, transform.position, transform.rotation);
           // The prefab must carry a Rigidbody. Velocity points along the barrel, so a speed of 30
           // gives 30 units per second.
           newCannonBall.GetComponent<Rigidbody>().velocity = transform.forward * speed;
           // Reset to zero rather than reduced by passedTime, so the time left over from the
           // firing frame is dropped.
           timer = 0;
           cannon_fire_sound.Play();
        }
        }
        
        if (access_cannon_target_platform_script.cannon_fireball_hit_target_platform && access_cannon_target_platform_script_2.cannon_fireball_hit_target_platform
          && access_cannon_target_platform_script_3.cannon_fireball_hit_target_platform && access_cannon_target_platform_script_4.cannon_fireball_hit_target_platform
          ) {
             // Nothing here clears this, so the cannon stays silent after all four targets are
             // hit.
             cannon_stopped_firing_permanately = true;
          }
        
        
        
    }
}
