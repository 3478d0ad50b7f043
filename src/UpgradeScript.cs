/*
 * Clicking pays UpgradeCost to replace BaseTower with UpgradeTower at SpawnPoint, and removes this
 * button too.
 */
using UnityEngine;

public class UpgradeScript : MonoBehaviour
{
    public GameObject UpgradeTower;
    public GameObject BaseTower;
    public Transform SpawnPoint;
    public float UpgradeCost;
    public TowerSpawnScript TSM;
    public bool Howitzer;
    public bool Turret;
    public bool AirTurret;
    public float Counter = 1;

    // Start is called before the first frame update
    void Start()
    {
        TSM = FindObjectOfType<TowerSpawnScript>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnMouseDown()
    {
        // A cost equal to the balance is allowed: a cost of 150 against a balance of 150 upgrades
        // and leaves 0.
        if(UpgradeCost <= TSM.Currency)
        {
            if (Turret)
            {
                // The base tower's role count is released here, before the tower is destroyed.
                TSM.TurretCounter -= Counter;
            }
            if (Howitzer)
            {
                TSM.HowitzerCounter -= Counter;
            }
            if (AirTurret)
            {
                TSM.AirTurretCounter -= Counter;
            }
            Debug.Log("Upgraded");
            Instantiate(UpgradeTower, SpawnPoint.position, SpawnPoint.rotation);
            TSM.Currency = TSM.Currency - UpgradeCost;
            Destroy(BaseTower.gameObject);
            // Both the old tower and this control are removed at the end of the frame.
            Destroy(gameObject);
        }
        else
        {
            Debug.Log("insufficient funds");
        }
    }
}
