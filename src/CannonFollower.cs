using UnityEngine;

public class CannonFollower : MonoBehaviour
{
    GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up once by name, so a Player created later is not picked up.
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (player != null) {
            transform.LookAt(player.transform.position);
        }
        
        else {
            // Aims at the world origin when no Player object exists.
            transform.LookAt(new Vector3(0,0,0));
        }
    }
}
