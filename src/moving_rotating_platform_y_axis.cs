/*
 * Spins its object around the Y axis and pushes its Rigidbody along Y with a force of speed every
 * frame, reversing that push whenever it enters a trigger tagged platform_stopper.
 */
using UnityEngine;

public class moving_rotating_platform_y_axis : MonoBehaviour
{
    public Collider collider;
    public Renderer renderer;

    public bool is_switch_2_on;

    public level_layout_switch_2 find_out_if_switch_2_is_on;
    public level_layout_switch_3 find_out_if_switch_3_is_on;
    public level_layout_switch_4 find_out_if_switch_4_is_on;

    public level_layout_switch Finding_Out_If_Switch_Pressed;

    public float rotation_speed;
    public Rigidbody rb;
    public float speed;
    public bool z;
    public bool y;
    public bool x;

    // Start is called before the first frame update
    void Start()
    {
       
        collider = GetComponent<Collider>();
        renderer = GetComponent<Renderer>();

        rb = GetComponent<Rigidbody>();
    }

   
    void Update()
    {

        // Scaling by Time.deltaTime makes rotation_speed degrees per second: at 90 and 60 frames
        // per second, each frame turns about 1.5 degrees.
        Vector3 rotate = new Vector3(0f, rotation_speed * Time.deltaTime, 0f);
        transform.Rotate(rotate);


        Vector3 rb_y_speed = new Vector3(0f, speed, 0f);
        rb.AddForce(rb_y_speed);
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "platform_stopper")
        {
            // Flipping the sign sends the platform back the other way: speed 5 becomes -5, and the
            // next stopper makes it 5 again.
            speed *= -1;
            
        }

    }

 
}
