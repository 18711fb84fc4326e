using UnityEngine;

/// <summary>
/// Trigger zone whose flag is read by enemy_script. Once the Player enters, the flag stays true,
/// because nothing here resets it.
/// </summary>
public class collider_to_defeat_enemy : MonoBehaviour
{
    // Start is called before the first frame update
    public bool player_killed_enemy;
    void Start()
    {
        player_killed_enemy = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     void OnTriggerEnter(Collider other)
     {
        if (other.gameObject.tag == "Player") {
            player_killed_enemy = true;
        }
     }
}
