using UnityEngine;
public class moving_platform_y_axis : MonoBehaviour
{
    public Rigidbody rb;
    public float forceY;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 vel = new Vector3(0.0f, forceY, 0.0f);
        rb.AddForce(vel);
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "floor")
        {
            // Reversing the sign sends the platform back the other way after each floor contact.
            forceY *= -1;
        }
    }
}
