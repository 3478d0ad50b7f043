/*
 * Holds the gate's health, shows it in a fill image and, at zero, stores the score in the
 * persistent ScoreData. It saves a new high score under the PlayerPrefs key HS and then loads
 * SceneTransfer. Enemy projectiles deliver damage by message to GateDamage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GateScript : MonoBehaviour
{
    public float Health;
    public float MaxHealth;
    public Image Healthbar;
    public ScoreData SD;
    public ScoreScript SC;
    public bool LastScene;
    public string SceneTransfer;
    // Start is called before the first frame update
    void Start()
    {
        Health = MaxHealth;
        SD = FindObjectOfType<ScoreData>();
        SC = FindObjectOfType<ScoreScript>();
    }

    // Update is called once per frame
    void Update()
    {
        Healthbar.fillAmount = Health / MaxHealth;
        if(Health <= 0)
        {
            DefeatCon();
        }
    }
    public void GateDamage(float DMG)
    {
        Health -= DMG;
    }
    public void DefeatCon()
    {
        SD.CurrentScore = SC.Score;
        // A tie counts as a new high score. LastScene clears the carried score only in this
        // branch, so a run that does not beat the high score carries its score into the next
        // scene.
        if(SD.HighScore <= SC.Score)
        {
            SD.HighScore = SC.Score;
            PlayerPrefs.SetFloat("HS", SC.Score);
            if(LastScene)
            { SD.CurrentScore = 0; }
            Debug.Log(SD.HighScore);
        }
         SceneManager.LoadScene(SceneTransfer);
    }
}
