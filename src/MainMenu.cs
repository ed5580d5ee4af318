/*
 * Loads the InsideSaloon or HowToPlay scene, or quits the application, from public methods that UI
 * buttons can call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadScene("InsideSaloon");
    }

    public void HowToScreen()
    {
        SceneManager.LoadScene("HowToPlay");
    }

    public void QuitGame()
    {
        Application.Quit();
    }

}
