/*
 * Backs a UI button out of tower placement: it marks the location as chosen again and hides all
 * four tower highlights on the TowerSpawnScript of the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CancelUI : MonoBehaviour
{
    public TowerSpawnScript TSM;
    // Start is called before the first frame update
    void Start()
    {
        TSM = GetComponent<TowerSpawnScript>();
    }

    public void CancelSelect()
    {
        TSM.ChosenLocation = true;
        TSM.TowerHighLigth.gameObject.SetActive(false);
        TSM.HowitzerHighLigth.gameObject.SetActive(false);
        TSM.AirTurretHighLigth.gameObject.SetActive(false);
        TSM.WallHighLigth.gameObject.SetActive(false);
    }
}
