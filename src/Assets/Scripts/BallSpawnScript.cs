using UnityEngine;

public class BallSpawnScript : MonoBehaviour
{
    public GameObject ball;
    // Start is called before the first frame update
    void Start()
    {
        spawnBall();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Spawns at the prefab's own position. This is called at start and again after each goal.
    /// </summary>
    public void spawnBall()
    {
        Instantiate(ball);
    }
    

}
