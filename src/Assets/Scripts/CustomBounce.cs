using UnityEngine;

public class CustomBounce : MonoBehaviour
{
    public float bounceFactor = 1f;
    public float maxBounceAngle = 45f;
    public float size = 100f;


    // Detect collision with sticks
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Stick"))  // Ensure the object is tagged "Stick"
        {
            Vector2 ballPos = transform.position;        // Ball's position
            Vector2 stickPos = collision.gameObject.transform.position;  // Stick's position

            // Calculate where the ball hits on the stick (using stick's height as reference)
            float stickHeight = collision.collider.bounds.size.y;
            // This is -1 at the stick's bottom edge, 0 at its center and 1 at its top. It can go
            // past ±1 when the ball's center is beyond the edge.
            float hitPosition = (ballPos.y - stickPos.y) / (stickHeight / 2f);

            // Calculate the new bounce direction based on hit location
            Vector2 newDirection = new Vector2(collision.contacts[0].normal.x, hitPosition).normalized;

            // Apply the new direction with the same speed
            Rigidbody2D ballRb = GetComponent<Rigidbody2D>();
            // Keeps the speed the ball had and changes only its direction.
            ballRb.linearVelocity = newDirection * ballRb.linearVelocity.magnitude;
        }
    }

}
