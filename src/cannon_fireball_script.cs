using UnityEngine;

public class cannon_fireball_script : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
       
    }

     /// <summary>
     /// Destroys the fireball on its first collision with anything.
     /// </summary>
     void OnCollisionEnter(Collision other)
    {
       
        if (other.gameObject) {
            
            Destroy(gameObject);
           
        }
       
    }
}
