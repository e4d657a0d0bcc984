using UnityEngine;

public class RedStickScript : MonoBehaviour
{
    // Speed for Stick movement
    public float Movement = 5;

    // Stick position limit
    public float Border = 3.5f;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This statement for border checking if Player Stick position are between top limit.
        if (Input.GetKey(KeyCode.W) & transform.position.y < Border)
        {
            // Same rules as the blue stick, on W and S. The stick can overshoot Border by one
            // frame's step.
            transform.position += Vector3.up * Movement * Time.deltaTime;
        }
        // This statement for border checking if Player Stick position are between bottom limit.
        if (Input.GetKey(KeyCode.S) & transform.position.y > -Border)
        {
            transform.position += Vector3.down * Movement * Time.deltaTime;
        }

    }
}
