/*
 * Starts health at MaxHealth and shows it as an Image fill; when health reaches zero or below, it
 * saves a new high score and loads the Defeated scene. PlayerDamage lowers health, and RegenHealth
 * adds 25 with a cap of 100.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PlayerHealth : MonoBehaviour
{
    public float Health;
    public float MaxHealth;
    public Image Healthbar;
    public GateScript GS;
    public ScoreData SD;
    public ScoreScript SC;
    public bool UnAvail;
    public GameScriptManager GSM;
    void Start()
    {
        Health = MaxHealth;
        GS = FindObjectOfType<GateScript>();
        GSM = FindObjectOfType<GameScriptManager>();
        SD = FindObjectOfType<ScoreData>();
        SC = FindObjectOfType<ScoreScript>();
        
    }

    void Update()
    {
        // A health of 75 out of 100 gives a fill of 0.75.
        Healthbar.fillAmount = Health / MaxHealth;
        
        if(Health <= 0)
        {
            DefeatCon();
        }
        
    }

    public void PlayerDamage(float DMG)
    {
        
        Health -= DMG;
    }
    
    public void DefeatCon()
    {
        
        // Ties also count, so an equal score is written again to SD and to the PlayerPrefs key
        // "HS".
        if(SD.HighScore <= SC.Score)
        {
            SD.HighScore = SC.Score;
            PlayerPrefs.SetFloat("HS", SC.Score);
            Debug.Log(SD.HighScore);
        }
        
        SceneManager.LoadScene ("Defeated");
        
    }
    
    public void RegenHealth()
    {
        Health += 25f;
        if(Health >= 100)
        {
            Health = 100f;
        }
    } 
}
