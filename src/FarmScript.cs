/*
 * Placement spot for a farm. Its marker shows only while TowerSpawnScript is in farm selection
 * mode, and clicking it then spawns farmProperty here and closes that mode.
 */
using UnityEngine;

public class FarmScript : MonoBehaviour
{
    public TowerSpawnScript tsm;
    public GameObject ShowPlacement;
    public GameObject farmProperty;

    // Start is called before the first frame update
    void Start()
    {
        tsm = FindObjectOfType<TowerSpawnScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (tsm.ChoseFarm)
        {
            ShowPlacement.SetActive(true);
        }
        else
        {
            ShowPlacement.SetActive(false);
        }
    }
    private void OnMouseDown()
    {
        if (tsm.ChoseFarm)
        {
            Instantiate(farmProperty, transform.position, transform.rotation);
            // Leaving farm mode and setting ChosenLocation stops further placements from this
            // selection.
            tsm.ChoseFarm = false;
            tsm.ChosenLocation = true;
            tsm.Addon.gameObject.SetActive(false);

        }
    }
}
