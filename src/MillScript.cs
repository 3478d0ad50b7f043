/*
 * Clicking buys a mill at this spot, charging CurrencyCost from TowerSpawnScript.
 */
using UnityEngine;

public class MillScript : MonoBehaviour
{

    public GameObject millProperty;
    public float CurrencyCost;
    public TowerSpawnScript TSM;
    // Start is called before the first frame update
    void Start()
    {
        TSM = FindObjectOfType<TowerSpawnScript>();
    }

    public void OnMouseDown()
    {

        // Needs both enough currency and ChosenLocation already set; a cost equal to the balance
        // is accepted.
        if (TSM.Currency >= CurrencyCost && TSM.ChosenLocation)
        {
            TSM.Currency -= CurrencyCost;
            Instantiate(millProperty, transform.position, transform.rotation);
        }
        else
        {
            Debug.Log("Insufficient funds or already selected building");
        }
    }

}
