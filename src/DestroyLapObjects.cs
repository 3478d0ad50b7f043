/*
 * Destroys each object tagged mobs while it stays inside this trigger.
 */
using UnityEngine;

public class DestroyLapObjects : MonoBehaviour
{
    public void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("mobs"))
        {
            Destroy(collision.gameObject);
        }
    }
}
