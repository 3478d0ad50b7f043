using UnityEngine;

public class TowerPlacement : MonoBehaviour
{
    public TowerSpawnScript TSM;
    public bool rotateshoot;
    public GameObject Tower;
    // Start is called before the first frame update
    void Start()
    {
        TSM = FindObjectOfType<TowerSpawnScript>();
    }

    public void OnMouseDown()
    {
        // ChosenLocation allows one placement per selection; later clicks do nothing until it is
        // cleared. A chosen farm is placed by FarmScript or TurretHealth, not here.
        if(TSM.ChosenLocation == false && TSM.ChoseFarm == false)
        {
        // TowerCost is charged here without a balance check.
        TSM.Currency = TSM.Currency - TSM.TowerCost;
        Instantiate(TSM.selectTower, transform.position, transform.rotation);
        TSM.ChosenLocation = true;
        TSM.TowerHighLigth.gameObject.SetActive(false);
        TSM.HowitzerHighLigth.gameObject.SetActive(false);
        TSM.AirTurretHighLigth.gameObject.SetActive(false);
        TSM.WallHighLigth.gameObject.SetActive(false);
        }
        

    }
}
