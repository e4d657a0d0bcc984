using UnityEngine;
using System.Collections;

public class BallScript : MonoBehaviour
{
    public Rigidbody2D myRigidbody;

    public float startMoveSpeed = 10f;
    public float speedOverTime = 1f;
    public float incrementInterval = 5f;
    public float maxMovementSpeed = 15f;

    public float delayBeforeIncreaseSpeed = 10f;

    // Start is called before the first frame update
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();

        StartCoroutine(StartBallAfterDelay(1f));
        StartCoroutine(IncreaseSpeedOverTime());
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Waits before launching so the ball sits still at first. The delay is scaled time, so it also
    /// waits while the game is paused.
    /// </summary>
    private IEnumerator StartBallAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);

        // Randomize the initial direction (left or right)
        float direction = Random.Range(0, 2) == 0 ? -1 : 1;

        // Random Y direction, but keep X as the primary axis
        myRigidbody.linearVelocity = new Vector2(direction * startMoveSpeed, Random.Range(-startMoveSpeed, startMoveSpeed));
    }

    /// <summary>
    /// With the defaults, the speed rises by 1 at 15, 20, 25, 30 and 35 seconds, reaching 15, and
    /// then the loop ends.
    /// </summary>
    private IEnumerator IncreaseSpeedOverTime()
    {
        yield return new WaitForSeconds(delayBeforeIncreaseSpeed);
        while (true)
        {
            if (startMoveSpeed >= maxMovementSpeed)
                break;
            Debug.Log("Waiting to increase speed...");
            yield return new WaitForSeconds(incrementInterval);  // Wait until the next increment interval

            Debug.Log("Increase Speed!");

            // Increase the speed based on the speedOverTime value
            startMoveSpeed += speedOverTime;
            // Keeps the current direction and only rescales it. If the ball is not moving yet,
            // normalized is zero and the velocity stays zero.
            myRigidbody.linearVelocity = myRigidbody.linearVelocity.normalized * startMoveSpeed;
        }
        
    }
}
