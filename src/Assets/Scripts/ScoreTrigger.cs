using UnityEngine;

public class ScoreTrigger : MonoBehaviour
{
    public LogicScript logic;
    public BallSpawnScript ballSpawn;
    // Start is called before the first frame update
    void Start()
    {
        // Both lookups run once. A missing tag makes this throw, and then scoring never works.
        logic = GameObject.FindGameObjectWithTag("Score").GetComponent<LogicScript>();
        ballSpawn = GameObject.FindGameObjectWithTag("BallSpawner").GetComponent<BallSpawnScript>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Ball"))
        {
            // Check the side of the ball and what side he collides.
            if(collision.gameObject.transform.position.x < 0)
            {
                logic.addScoreBlue();
            } 
            else
            {
                logic.addScoreRed();
            }
            
            // The ball is removed at the end of the frame, and the new ball spawns right away.
            Destroy(collision.gameObject);
            ballSpawn.spawnBall();
        }
    }


}
