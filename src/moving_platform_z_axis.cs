using UnityEngine;
public class moving_platform_z_axis : MonoBehaviour
{
    public Rigidbody rb;
    public float forceZ;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 vel = new Vector3(0.0f, 0.0f, forceZ);
        rb.AddForce(vel);
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "floor")
        {
            // Only floor contacts reverse the depth push; other collisions leave its direction
            // unchanged.
            forceZ *= -1;
        }
    }
}
