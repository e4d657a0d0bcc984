/*
 * Keeps the red and blue scores and shows them as text. Each frame it checks for a score of five,
 * then names the winner, shows the victory panel and sets the time scale to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogicScript : MonoBehaviour
{
    public int redScore;
    public int blueScore;
    public Text scoreText;
    public Text playerWinText;

    public GameObject victoryPanel;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Check for Victory Condition.
        if (redScore == 5 | blueScore == 5)
        {
            // Red is checked first, so Player 1 wins if both scores reach five together.
            if(redScore == 5)
            {
                updateVictoryText("Player 1 Win!");
            }
            else{
                updateVictoryText("Player 2 Win!");
            }
            
            victoryPanel.SetActive(true);
            Time.timeScale = 0f; // Stop Game.
        }

    }

    [ContextMenu("Increase Red Score")]
    public void addScoreRed()
    {
        redScore = redScore + 1;
        updateScoreText();
    }

    [ContextMenu("Increase Blue Score")]
    public void addScoreBlue()
    {
        blueScore = blueScore + 1;
        updateScoreText();
    }

    public void updateScoreText()
    {
        // A red score of 3 and a blue score of 1 show as "3 - 1".
        scoreText.text = redScore.ToString() + " - " + blueScore.ToString();
    }

    public void updateVictoryText(string txt)
    {
        playerWinText.text = txt; 
    }

}
