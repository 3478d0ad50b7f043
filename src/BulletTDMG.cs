using UnityEngine;

public class BulletTDMG : MonoBehaviour
{
    public float DMG;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only mobs take damage, and the bullet is removed on its first hit.
        if (collision.gameObject.tag.Equals("mobs"))
        {
            collision.transform.SendMessage("MobDamage", DMG);
            Destroy(gameObject);
        }

    }
}
