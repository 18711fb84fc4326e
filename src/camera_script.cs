using UnityEngine;

/// <summary>
/// Holds no state or logic; both lifecycle methods are empty.
/// </summary>
public class camera_script : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
