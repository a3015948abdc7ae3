/*
 * Starts the game by loading the scene at build index 1, or quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScripts : MonoBehaviour
{
    public Button startGame;
    public Button quitGame;
    public void StartGame()
    {
            SceneManager.LoadScene(1);
    }
    public void ExitGame()
    {
        Application.Quit(); 
    }


}
