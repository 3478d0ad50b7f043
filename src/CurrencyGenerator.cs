/*
 * Fills a progress image over time and pays CurrencyCache into the TowerSpawnScript's Currency
 * each time the meter reaches ProgressCondition, then restarts the meter. A farmCounter of 1 to 4
 * raises the fill rate to 2 to 5 times real time, and other values leave TimeMultiplier as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyGenerator : MonoBehaviour
{
    public float TimeMultiplier = 1f;
    public Image ProgressImage;
    public float ProgressMeter;
    public float farmCounter;
    public float ProgressCondition;
    public float CurrencyCache;
    public TowerSpawnScript tsm;
    public GameScriptManager gsm;
    // Start is called before the first frame update
    void Start()
    {
        tsm = FindObjectOfType<TowerSpawnScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (farmCounter == 1)
        {
            TimeMultiplier = 2;
        }
        if (farmCounter == 2)
        {
            TimeMultiplier = 3;
        }
        if (farmCounter == 3)
        {
            TimeMultiplier = 4;
        }
        if (farmCounter == 4)
        {
            TimeMultiplier = 5;
        }
        ProgressImage.fillAmount = ProgressMeter / ProgressCondition;
        if (ProgressMeter >= ProgressCondition)
        {
            CurrencyProg();
            ProgressMeter = 0;
        }
        // Example: with ProgressCondition 10 and farmCounter 2 (multiplier 3), a payment comes
        // about every 3.3 seconds.
        ProgressMeter += Time.deltaTime * TimeMultiplier;
        
    }
    public void CurrencyProg()
    {
        tsm.Currency += CurrencyCache;
        
    }
}
