using UnityEngine;

public class CannonFollower : MonoBehaviour
{
    GameObject turretObj;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up once by name, so a Player created later is not picked up.
        turretObj = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (turretObj != null) {
            transform.LookAt(turretObj.transform.position);
        }
        
        else {
            // Aims at the world origin when no Player object exists.
            transform.LookAt(new Vector3(0,0,0));
        }
    }
}
