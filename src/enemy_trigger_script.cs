using UnityEngine;

/// <summary>
/// Territory trigger. While the Player is inside, it drives the enemy's chase every frame.
/// </summary>
public class enemy_trigger_script : MonoBehaviour
{
    // Start is called before the first frame update

    public BoxCollider territory;

    GameObject player;

    public bool playerInTerritory;

    public GameObject enemy;

    public enemy_script access_enemy_script;

    private AudioSource enemy_robot_regular_sound;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        // The enemy object must carry an enemy_script. This replaces any value set in the
        // Inspector.
        access_enemy_script = enemy.GetComponent<enemy_script>();

        playerInTerritory = false;

        AudioSource[] audioSources = GetComponents<AudioSource>();
        
        enemy_robot_regular_sound = audioSources[0];

    }

    // Update is called once per frame
    void Update()
    {
        // Once the Player has defeated the enemy, there is nothing left to move.
        if (playerInTerritory && access_enemy_script != null) {
            access_enemy_script.MoveToPlayer();
        }
    }

     void OnTriggerEnter(Collider other)
     {
        if (other.gameObject.tag == "Player") {
            playerInTerritory = true;
            // The regular sound plays on entry and stops on exit.
            enemy_robot_regular_sound.Play();
        }
     }

     void OnTriggerExit(Collider other)
     {
        if (other.gameObject.tag == "Player") {
            playerInTerritory = false;
            enemy_robot_regular_sound.Stop();
        }
     }
}
