/*
 * Sends MobDamage with DMG to a "mobs"-tagged trigger it enters and then removes itself; leaving
 * every camera's view also removes it.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{

    public float DMG;

    void Start()
    {
       
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("mobs"))
        {
         collision.transform.SendMessage("MobDamage", DMG);
            Destroy(gameObject);
        }
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
