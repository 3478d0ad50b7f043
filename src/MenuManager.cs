/*
 * Button handlers that set Time.timeScale back to 1, undoing a pause, and then load a scene by
 * name. Each name must be in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public void Menu()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("MainMenu");
    }
    public void PastScene()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("PastScene");
    }
    public void PresentScene()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("PresentScene");
    }
}
