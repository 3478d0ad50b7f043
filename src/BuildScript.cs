/*
 * Construction site that grows a progress bar over BuildCon seconds and then spawns the finished
 * structure. On Start it adds Counter to the TowerSpawnScript counter of each role flag set. It
 * takes the same amount back when it finishes in Update or is aborted through CancelClick, so the
 * site counts only while it exists.
 */
using UnityEngine;

public class BuildScript : MonoBehaviour
{
    public GameObject TurretProperty;
    public GameObject PB;
    public Transform Tr;

    private float originalscale;
    public float buildTimer;
    public float BuildCon;
    public TowerSpawnScript TSM;
    public bool TurretPropert;
    public bool WallProperty;
    public bool HowitzerProperty;
    public bool AirTurretProperty;
    public float Counter = 1;

    // Start is called before the first frame update
    void Start()
    {
        // Full bar width, captured before any scaling so progress can be expressed as a fraction
        // of it.
        originalscale = PB.gameObject.transform.localScale.x;
        TSM = FindObjectOfType<TowerSpawnScript>();
        if (WallProperty)
        {
            TSM.WallCounter += Counter;            
        }
        if (HowitzerProperty)
        {
            TSM.HowitzerCounter += Counter;
        }
        if (AirTurretProperty)
        {
            TSM.AirTurretCounter += Counter;
        }
        if (TurretPropert)
        {
            TSM.TurretCounter += Counter;
        }
    }
    // Update is called once per frame
    void Update()
    {
        Vector3 tempScale = PB.gameObject.transform.localScale;
        // Width is the elapsed fraction times the full width: BuildCon 4, buildTimer 1 and an
        // original width of 2 give 0.5.
        tempScale.x = (buildTimer / BuildCon) * originalscale;
        PB.gameObject.transform.localScale = tempScale;

        if (buildTimer >= BuildCon)
        {

            Instantiate(TurretProperty, Tr.position, Tr.rotation);
            if (TurretPropert)
            {
                TSM.TurretCounter -= Counter;
            }
            if (WallProperty)
            {
                TSM.WallCounter -= Counter;
            }
            if (HowitzerProperty)
            {
                TSM.HowitzerCounter -= Counter;
            }
            if (AirTurretProperty)
            {
                TSM.AirTurretCounter -= Counter;
            }
            Destroy(gameObject);
        }
        else 
        {
            // Real seconds, so build time does not depend on frame rate.
            buildTimer += Time.deltaTime;
        }
    }
    /// <summary>
    /// Reached through the CancelClick message from CancelScript; it releases the counters without
    /// spawning anything.
    /// </summary>
    public void CancelClick()
    {
        if (TurretPropert)
        {
            TSM.TurretCounter -= Counter;
        }
        if (WallProperty)
        {
            TSM.WallCounter -= Counter;
        }
        if (HowitzerProperty)
        {
            TSM.HowitzerCounter -= Counter;
        }
        if (AirTurretProperty)
        {
            TSM.AirTurretCounter -= Counter;
        }
        Destroy(gameObject);
    }
}
