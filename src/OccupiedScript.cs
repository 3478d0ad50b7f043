/*
 * Hides Sign while a Turret-tagged collider stays in this trigger and shows it again when one
 * leaves. A turret still inside hides it again on its next stay callback.
 */
using UnityEngine;

public class OccupiedScript : MonoBehaviour
{

        public GameObject Sign;
  
    public void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag.Equals("Turret"))
        {
            Debug.Log("Occupied");
            Sign.SetActive(false);
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if ((collision.gameObject.tag.Equals("Turret")))
        {
            Sign.SetActive(true);
        }
        
    }
}
