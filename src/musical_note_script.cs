/*
 * Spins the note about its local Y axis every frame and destroys it when a Player-tagged object
 * hits it.
 */
using UnityEngine;
public class musical_note_script : MonoBehaviour
{
    public float rotation_speed;
    public Rigidbody rb;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by frame time makes rotation_speed degrees per second: 90 gives a quarter turn
        // each second.
        Vector3 vecteur = new Vector3(0.0f, rotation_speed * Time.deltaTime, 0.0f);
        transform.Rotate(vecteur);
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
