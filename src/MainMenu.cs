/*
 * Menu button handlers that load scenes by name; StartGame and TryAgain both load PastScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    public void StartGame ()
    {
        SceneManager.LoadScene("PastScene");
    }
    public void TryAgain()
    {
        SceneManager.LoadScene("PastScene");
    }
    public void OpenLibrary()
    {
        SceneManager.LoadScene("Library");
    }
    public void Tutor()
    {
        SceneManager.LoadScene("Tutorial");
    }

}
