using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour
{
    public float Score;
    public float StackedScore;
    public float HS;
    public Text ScoreScreen;
    public Text HScoreScreen;
    public ScoreData SD;
    // Start is called before the first frame update
    void Start()
    {
        // A ScoreData must exist in the scene. HS is read once here, so a high score set during
        // this scene does not show until the next load.
        SD = FindObjectOfType<ScoreData>();
        HS = PlayerPrefs.GetFloat("HS");
        HScoreScreen.text = HS.ToString();
        Score = SD.CurrentScore;
    }

    // Update is called once per frame
    void Update()
    {
        ScoreScreen.text = Score.ToString();
        
    }
   /// <summary>
   /// Called by MobHealth with a mob's ScoreValue on each kill.
   /// </summary>
   public void GetScore(float Sc)
   {
       Score += Sc;
   }
}
