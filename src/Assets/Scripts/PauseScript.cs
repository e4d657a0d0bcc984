/*
 * Escape toggles between paused and running. Pausing shows the pause panel and sets the time scale
 * to zero, and resuming hides the panel and sets it back to one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{
    public GameObject pauseMenuPanel;
    private bool isPaused = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isPaused == true)
            {
                ResumeGame();
            }
            else
            {
                PauseGame();
            }
        }
    }

    public void PauseGame()
    {
        pauseMenuPanel.SetActive(true);
        Time.timeScale = 0f;
        isPaused = true;
    }

    public void ResumeGame()
    {
        pauseMenuPanel.SetActive(false);
        Time.timeScale = 1f;
        isPaused = false;
    }

    public void RestartGame()
    {
        // The time scale is reset before reloading because it carries over to the new scene, which
        // would otherwise start frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene("GamePlayScene");
    }

    public void ExitGame()
    {
        Application.Quit();
        Debug.Log("Quit Game.");
    }
}
