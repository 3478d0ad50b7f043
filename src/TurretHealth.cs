/*
 * Health and bookkeeping for a placed structure. Start registers it in the TowerSpawnScript role
 * counters and, for farms, in both farm counters. DefeatCon undoes that once Health reaches zero
 * and destroys the structure. A base also lights ShowSignal while currency covers UC, and clicking
 * a farm during farm selection can buy it an addon.
 */
using UnityEngine;

public class TurretHealth : MonoBehaviour
{
    public float Health;
    public float MaxHealth;
    public bool FarmFunction;
    public bool Rotateonce;
    public float FarmSpeedModifier;
    public GameObject ShowSignal;
    public float UC;
    public bool isBase;
    public CurrencyGenerator CG;
    public TowerSpawnScript Tsm;
    public GameObject Addon;
    public bool addonOn;
    public bool TurretProperty;
    public bool WallProperty;
    public bool HowitzerProperty;
    public bool AirTurretProperty;
    public Transform TurretPos;
    public float Counter = 1;

    // Start is called before the first frame update
    void Start()
    {
        CG = FindObjectOfType<CurrencyGenerator>();
        Tsm = FindObjectOfType<TowerSpawnScript>();
        Health = MaxHealth;
        if(FarmFunction == true)
        {
        CG.farmCounter+=Counter;
        Tsm.farmCounter+=Counter;
        }
        if (TurretProperty)
        {
            Tsm.TurretCounter += Counter;
        }
        if (WallProperty)
        {
            Tsm.WallCounter += Counter;
        }
        if (HowitzerProperty)
        {
            Tsm.HowitzerCounter += Counter;
        }
        if (AirTurretProperty)
        {
            Tsm.AirTurretCounter += Counter;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Health <= 0f) {
            // Checked every frame, so damage that takes Health to zero or below is acted on in the
            // next Update.
            DefeatCon();
        }
   
          if (isBase)
          {
            if (Tsm.Currency >= UC)
            {
                ShowSignal.SetActive(true);
            }
            if (Tsm.Currency < UC)
            {
                ShowSignal.SetActive(false);
            }
          }

    }
    /// <summary>
    /// Damage arrives as the sender's float.
    /// </summary>
    public void TurretDamage(float DMG)
    {
        // No clamping, so Health can go below zero.
        Health = Health - DMG;
    }
    public void DefeatCon()
    {
        if (FarmFunction == true)
        {
            if(addonOn)
            {
                // The addon was counted as an extra farm, so it is removed along with the farm's
                // own count.
                CG.farmCounter-= Counter;

            }
            CG.farmCounter -= Counter;
            Tsm.farmCounter--;
            // Destroy is deferred to the end of the frame, so the role counters below are still
            // updated.
            Destroy(gameObject);
            

        }
        if (TurretProperty)
        {
            Tsm.TurretCounter -= 1;
        }
        if (AirTurretProperty)
        {
            Tsm.AirTurretCounter -= 1;
        }
        if (HowitzerProperty)
        {
            Tsm.HowitzerCounter -= 1;
        }
        if (WallProperty)
        {
            Tsm.WallCounter -= 1;
        }
        // The whole parent object goes, not just this child.
        Destroy(transform.parent.gameObject);

    }
    private void OnMouseDown()
    {
        // Addon purchase at a fixed price of 100, only for a farm without one and only in farm
        // selection mode; 120 in currency leaves 20.
        if (Tsm.ChoseFarm && FarmFunction && !addonOn && Tsm.Currency >= 100f)
        {
            Tsm.Currency -= 100f;
            Addon.SetActive(true);
            Tsm.ChoseFarm = false;
            Tsm.ChosenLocation = true;
            addonOn = true;
            CG.farmCounter += Counter;
        }
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if ((collision.tag == "RTP") && Rotateonce == false)
        {
            Debug.Log("rotate");
            TurretPos.localScale = new Vector3(-TurretPos.localScale.x, TurretPos.localScale.y, TurretPos.localScale.z);
            Rotateonce = true;
        }
    }
}
