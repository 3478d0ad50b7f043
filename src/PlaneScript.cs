/*
 * Flying enemy that cruises horizontally, turns back once at a Rigth-tagged trigger, drops
 * projectiles while over a Turret or Player, and rams the gate. Trigger callbacks only set the
 * Shoot and Rigth flags. Update turns those flags into motion and into firing on a frame-counted
 * cooldown.
 */
using UnityEngine;

public class PlaneScript : MonoBehaviour
{
    public float speed;
    private Rigidbody2D mrb;
    public Transform Tr;
    private bool Shoot;
    private bool Rigth;
    private float cooldown = 100;
    private float Savecooldown;
    public GameObject Projectile;
    public Transform Firesource;

    // Start is called before the first frame update
    void Start()
    {
        mrb = GetComponent<Rigidbody2D>();
        Debug.Log("X transform " + transform.localScale.x);
        Savecooldown = cooldown;
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is overwritten each frame, so y is 0 and the force added next pushes only along
        // x.
        mrb.velocity = new Vector2(speed, 0);
        mrb.AddForce(new Vector2(speed, mrb.velocity.y / 2));

        if (Shoot && cooldown >= Savecooldown)
        {
            GameObject shot = Instantiate(Projectile, Firesource.position, Firesource.rotation);
            shot.GetComponent<Rigidbody2D>().velocity = new Vector3(0, -2, 0);
            // After a shot the counter restarts and climbs by one per frame, so with the default
            // 100 the plane fires every 100 frames while Shoot holds.
            cooldown = 0;
        }
        if (cooldown <= Savecooldown)
        {
            cooldown++;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Equals("Rigth") && Rigth == false)
        {
            Debug.Log("turn Plane");
            // Reverses and doubles speed once, so 2 becomes -4, and mirrors the sprite to face the
            // new way.
            speed = -speed * 2;
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            Debug.Log(speed + " speed");
            Rigth = true;
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Equals("Turret") || collision.gameObject.tag.Equals("Player") )
        {
            Shoot = true;
        }
        if (collision.gameObject.tag.Equals("Rigth") && Rigth == false)
        {
            Debug.Log("turn Plane");
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            Debug.Log(speed + " speed");
            Rigth = true;
        }
        if (collision.gameObject.tag.Equals("Gate"))
        {
            // Hitting the gate deals 50 damage and removes the plane.
            collision.transform.SendMessage("GateDamage", 50f);
            Destroy(gameObject);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Equals("Turret") || collision.gameObject.tag.Equals("Player"))
        {
            Shoot = false;
        }
    }

}
