/*
 * Tracks an enemy's health and shrinks its health bar HB along x in proportion. Each hit rolls a
 * dodge, and at zero health the enemy awards ScoreValue and updates the kill counters that
 * GameScriptManager uses for difficulty.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobHealth : MonoBehaviour
{
    public float Health;
    public float MaxHealth;
    public GameScriptManager gsm;
    public TowerSpawnScript TSM;
    public ScoreScript SC;
    public float ScoreValue;
    public GameObject HB;
    public float DodgeChance;
    private float DodgePercentage;
    public bool IsTank;
    public bool IsPlane;
    private float originalscale;
    // Start is called before the first frame update
    void Start()
    {
        SC = FindObjectOfType<ScoreScript>();
        Health = MaxHealth;
        gsm = FindObjectOfType<GameScriptManager>();
        // The bar's starting width is the full-health scale that Update multiplies by the health
        // fraction; for example, half health gives half this width.
        originalscale = HB.gameObject.transform.localScale.x;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 tmpScale = HB.gameObject.transform.localScale;
        tmpScale.x = Health / MaxHealth * originalscale;
        HB.gameObject.transform.localScale = tmpScale;

        if(Health <= 0)
        {
           DefeatCon();
        }
    }
    public void MobDamage(float DMG)
    {
        DodgePercentage = Random.Range(0, 100);

        // The integer Random.Range gives 0 to 99, so a DodgeChance of 30 lets hits land on rolls
        // of 30 or more, 70 out of 100.
        if (DodgeChance <= DodgePercentage)
        {
            Health -= DMG;
        }
        else
        {
            Debug.Log("Dodge");
        }
    }
    public void DefeatCon()
    {
        // A plane destroys only this object and adds nothing to DeathCount. Other mobs destroy
        // their parent object, and tanks also raise DeathTank.
        if (IsPlane)
        {
            Destroy(gameObject);
            SC.GetScore(ScoreValue);
        }
        else
        {

            SC.GetScore(ScoreValue);
            Destroy(transform.parent.gameObject);
            gsm.DeathCount++;
        }
        if (IsTank)
        {
            gsm.DeathTank++;
        }
    }
}
