using UnityEngine;

public class left_door_script : MonoBehaviour
{
    // Start is called before the first frame update

     public Rigidbody rb;

    public float forceX;

    public cube4_first_puzzle AccessCube4FirstPuzzleScript; // Access the attached script to this object

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       // After the puzzle is solved, this pushes along world x with forceX every frame. rb must be
       // assigned in the Inspector, because Start does not fetch it.
       if (AccessCube4FirstPuzzleScript.boxes_correct_order) {
            Vector3 v = new Vector3(forceX, 0,0);
             rb.AddForce(v);
        }
    }
}
