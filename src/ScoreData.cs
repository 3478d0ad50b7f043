/*
 * Loads the saved high score at start, reading 0 if no HS key exists. Unless cancelLoad is set, it
 * keeps this object across scene loads and goes straight to the Opening scene, so the score fields
 * outlive each scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ScoreData : MonoBehaviour
{
    public bool cancelLoad;
    public float HighScore;
    public float CurrentScore;
    public string Name;
    // Start is called before the first frame update
    void Start()
    {
       HighScore = PlayerPrefs.GetFloat("HS");
       Debug.Log(HighScore + " highscore");
       if (cancelLoad == false)
        {
            DontDestroyOnLoad(this.gameObject);
            SceneManager.LoadScene("Opening");
        }
        
    }
}
