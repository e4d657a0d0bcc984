/*
 * Loads the gameplay scene by name or quits the application when these methods are called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneManagerScript : MonoBehaviour
{
    public void loadGamePlayScene()
    {
        SceneManager.LoadScene("GamePlayScene");
    }

    public void quitGame()
    {
        Application.Quit();
        Debug.Log("Quit Game.");
    }

}
