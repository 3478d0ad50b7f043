/*
 * Holds the player's currency and the pending build choice. Each selection method checks a
 * per-type cap and compares the price with Currency. It then shows its own highlight, hides the
 * others, records the price in TowerCost and clears ChosenLocation; no currency is taken here.
 * Update writes Currency to the screen and shows CancelB only while a choice is pending, and
 * CancelBuy or CancelUI.CancelSelect end the choice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TowerSpawnScript : MonoBehaviour
{
    public float StartingCurrency;
    public float Currency;
    /// <summary>
    /// Prefab picked by the last turret, howitzer, air turret or wall selection. A farm selection
    /// leaves it as it was, and CancelBuy clears it.
    /// </summary>
    public GameObject selectTower;
    public GameObject turret;
    public float TurretPrice;
    public Image TowerHighLigth;
    public GameObject Howitzer;
    public float HowitzerPrice;
    public Image HowitzerHighLigth;
    public GameObject AirTurret;
    public float AirTurretPrice;
    public Image AirTurretHighLigth;
    public GameObject wall;
    public float WallPrice;
    public Image WallHighLigth;
    /// <summary>
    /// Price of the pending choice; CancelBuy sets it to zero.
    /// </summary>
    public float TowerCost;
    public Image Addon;
    Vector3 posIcon;
    public GameObject Target;
    public Text CurrencyShow;
    public bool ChoseTurret = false;
    public bool ChoseHowitzer = false;
    public bool ChoseAirTurret = false;
    public bool ChoseWall = false;
    public bool ChoseFarm = false;
    /// <summary>
    /// True when nothing is waiting to be placed; the selection methods set it false.
    /// </summary>
    public bool ChosenLocation = true;
    public GameObject CancelB;
    public float FarmPrice;
    /// <summary>
    /// The selection methods compare these counters but this class never changes them.
    /// </summary>
    public float farmCounter;
    public float TurretCounter;
    public float HowitzerCounter;
    public float AirTurretCounter;
    public float WallCounter;
    // Start is called before the first frame update
    void Start()
    {
        Currency = StartingCurrency;
    }

    // Update is called once per frame
    void Update()
    {
        CurrencyShow.text = Currency.ToString();
        // CancelB follows ChosenLocation every frame, so any script that sets it true hides the
        // button on the next frame.
        if (!ChosenLocation)
        {
            CancelB.SetActive(true);
        }
        if (ChosenLocation)
        {
            CancelB.SetActive(false);
        }
    }
    public void TurretF()
    {
        // A counter of 4 still passes and 5 is refused with the maximum log.
        if (TurretCounter <= 4)
        {
            // A price equal to Currency counts as affordable.
            if (TurretPrice <= Currency)
            {
                TowerHighLigth.gameObject.SetActive(true);
                AirTurretHighLigth.gameObject.SetActive(false);
                HowitzerHighLigth.gameObject.SetActive(false);
                WallHighLigth.gameObject.SetActive(false);
                // Hiding Addon keeps a farm choice and a tower choice from showing at the same
                // time.
                Addon.gameObject.SetActive(false);
                selectTower = turret;
                ChosenLocation = false;
                TowerCost = TurretPrice;
                

            }
            else
            {
                Debug.Log("not enough currency");
            }
        }
        else
        {
            Debug.Log("maximum turret");
        }
    }
    public void HowitzerF()
    {
        if(HowitzerCounter <= 4)
        {
            if (HowitzerPrice <= Currency)
            {
                HowitzerHighLigth.gameObject.SetActive(true);
                AirTurretHighLigth.gameObject.SetActive(false);
                TowerHighLigth.gameObject.SetActive(false);
                WallHighLigth.gameObject.SetActive(false);
                Addon.gameObject.SetActive(false);
                selectTower = Howitzer;
                ChosenLocation = false;
                TowerCost = HowitzerPrice;
                
            }
            else
            {
                Debug.Log("not enough currency");
            }
        }
        else
        {
            Debug.Log("maximum turret");
        }
        
    }
    public void ATurret()
    {
        if (AirTurretCounter <= 4)
        {
            if (AirTurretPrice <= Currency)
            {
                AirTurretHighLigth.gameObject.SetActive(true);
                HowitzerHighLigth.gameObject.SetActive(false);
                TowerHighLigth.gameObject.SetActive(false);
                WallHighLigth.gameObject.SetActive(false);
                Addon.gameObject.SetActive(false);
                selectTower = AirTurret;
                ChosenLocation = false;
                TowerCost = AirTurretPrice;

            }
            else
            {
                Debug.Log("not enough currency");
            }
        }
        else
        {
            Debug.Log("maximum turret");
        }
    }
    public void WallF()
    {
        if (WallCounter <= 4)
        {
            // Unlike the other types, a wall can be chosen only when no other choice is pending. A
            // pending choice ends in the same currency log.
            if (ChosenLocation && WallPrice <= Currency)
            {
                WallHighLigth.gameObject.SetActive(true);
                AirTurretHighLigth.gameObject.SetActive(false);
                TowerHighLigth.gameObject.SetActive(false);
                HowitzerHighLigth.gameObject.SetActive(false);
                Addon.gameObject.SetActive(false);
                selectTower = wall;
                ChosenLocation = false;
                TowerCost = WallPrice;

            }
            else
            {
                Debug.Log("not enough currency");
            }
        }
        else
        {
            Debug.Log("maximum turret");
        }
    }
    public void FarmF()
    {
        // A farmCounter above 1 also ends in the currency log.
        if (FarmPrice <= Currency && farmCounter <= 1)
        {
              // With whole, non-negative counts, the two checks pass only when farmCounter is 1.
              if(farmCounter != 0)
              {
                 Addon.gameObject.SetActive(true);
                AirTurretHighLigth.gameObject.SetActive(false);
                TowerHighLigth.gameObject.SetActive(false);
                WallHighLigth.gameObject.SetActive(false);
                HowitzerHighLigth.gameObject.SetActive(false);
                // A farm choice is flagged through ChoseFarm rather than selectTower.
                ChoseFarm = true;
                ChosenLocation = false;
                TowerCost = FarmPrice;
              }
              else
              {
                  Debug.Log("no mill available");
              }
        }
        else
        {
            
            Debug.Log("not enough currency");
            
        }
    }
    /// <summary>
    /// Unlike CancelUI.CancelSelect, this also clears TowerCost, selectTower and the Addon image.
    /// </summary>
    public void CancelBuy()
    {
        TowerCost = 0;
        ChosenLocation = true;
        Addon.gameObject.SetActive(false);
        AirTurretHighLigth.gameObject.SetActive(false);
        TowerHighLigth.gameObject.SetActive(false);
        WallHighLigth.gameObject.SetActive(false);
        HowitzerHighLigth.gameObject.SetActive(false);
        selectTower = null;
        

    }
}
