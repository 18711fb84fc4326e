using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Circles an anchor object while the player is outside its territory. It walks toward the target
/// whenever enemy_trigger_script calls MoveToPlayer.
/// </summary>
public class enemy_script : MonoBehaviour
{
     public Rigidbody rb;

     public enemy_trigger_script access_enemy_trigger_script;

     public GameObject object_for_enemy_to_rotate_around;
     public float timer_to_rotate;

     public float speed = 3f;
     public Transform target;
     public float max_range = 0.1f;

     public collider_to_defeat_enemy access_collider_to_defeat_enemy_script;

     public GameObject cause_damage_to_player_particles;

     private AudioSource enemy_robot_damage_player_sound;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
         AudioSource[] audioSources = GetComponents<AudioSource>();
        
        enemy_robot_damage_player_sound = audioSources[0];
    }

    // Update is called once per frame
    void Update()
    {
        if (access_enemy_trigger_script.playerInTerritory == false) {
        // Orbits at 9 degrees per second around the anchor's up axis.
        transform.RotateAround (object_for_enemy_to_rotate_around.transform.position, 
        object_for_enemy_to_rotate_around.transform.up, 9 * Time.deltaTime);
        Vector3 currentPosition = transform.position;

        timer_to_rotate += Time.deltaTime;

        // For the first 0.3 s of each 4 s cycle, it also turns about its up axis by
        // currentPosition.x degrees each frame.
        if (timer_to_rotate > 0f && timer_to_rotate < 0.3) {
            transform.Rotate(Vector3.up * currentPosition.x);
        }

        if (timer_to_rotate >= 4f) {
            timer_to_rotate = 0f;
        }
        // Damage particles stay off while patrolling.
        cause_damage_to_player_particles.SetActive (false);
        }
        
        

         // Checked whether or not the player is in the territory. The defeat flag is never reset,
         // so the enemy is removed on the next frame.
         if (access_collider_to_defeat_enemy_script.player_killed_enemy) {
            Destroy(gameObject);
         }
    }

    public void MoveToPlayer()
{
    Vector3 _target = new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z);
    transform.LookAt(_target);
    // After LookAt, turning -90 degrees points local x at the target, which matches the x-axis
    // Translate below.
    transform.Rotate(new Vector3(0, -90, 0));
    // Distance uses the target's full position, including height, while the facing above ignores
    // height.
    if (Vector3.Distance(transform.position, target.position) > max_range)
    {
     transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));
     cause_damage_to_player_particles.SetActive (false);
     enemy_robot_damage_player_sound.Stop();
    }
    // At exactly max_range neither branch runs. Within range, the sound starts only when it is not
    // already playing, so it is heard through instead of restarting every frame.
    if (Vector3.Distance(transform.position, target.position) < max_range)
    {
     transform.Translate(new Vector3(0, 0, 0));
     cause_damage_to_player_particles.SetActive (true);
     if (!enemy_robot_damage_player_sound.isPlaying) {
        enemy_robot_damage_player_sound.Play();
     }
    }
}

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player") {

           
        }
        
    }

    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Player") {

           
        }
        
    }
}
