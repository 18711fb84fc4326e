using UnityEngine;

/// <summary>
/// Flag read by CannonScript. It turns on when an object tagged Player enters this trigger and off
/// when it leaves.
/// </summary>
public class cannon_area_trigger_script : MonoBehaviour
{
    // Start is called before the first frame update
    public bool activate_cannon;
    void Start()
    {
         activate_cannon = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player") {
            activate_cannon = true;
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player") {
            activate_cannon = false;
        }

    }
}
