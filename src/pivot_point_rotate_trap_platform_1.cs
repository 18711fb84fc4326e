using UnityEngine;

public class pivot_point_rotate_trap_platform_1 : MonoBehaviour
{
    public float rotation_speed;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Applied per frame, not per second: 2 at 60 fps turns 120 degrees a second.
        Vector3 rotate = new Vector3(0f, 0f, rotation_speed);
        transform.Rotate(rotate);

    }
}
