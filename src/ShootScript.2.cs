/*
 * Ground turret that fires at mobs in its trigger whenever a frame counter allows, in the
 * direction set by rot.
 */
using UnityEngine;

public class ShootScript : MonoBehaviour
{
    public GameObject Projectile;
    public Transform FireSource;
    public bool rot = true;
    public float cooldown;
    public float Savecooldown;
    public bool TriggerOnce;
    public float bulletSP;
    public AudioSource AS;

    // Start is called before the first frame update
    void Start()
    {
        // The inspector cooldown becomes the reload length, and because the counter starts full
        // the first mob is shot at once.
        Savecooldown = cooldown;
        AS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(cooldown <= Savecooldown)
        {
            // Counts frames up to just past Savecooldown and stops there.
            cooldown ++;
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("TP") && TriggerOnce == false)
        {
            // The first TP contact turns the turret to fire left; rotateScript can also flip rot.
            rot = false;
            TriggerOnce = true;
        }
        if (other.gameObject.tag.Equals("mobs") && cooldown >= Savecooldown && rot == true)
        {
            GameObject shot = Instantiate(Projectile, FireSource.position,FireSource.rotation);
            shot.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            shot.GetComponent<Rigidbody2D>().velocity = new Vector3(bulletSP, 0, 0);
            AS.Play();
            Debug.Log("fire");
            cooldown = 0;
        }
        if (other.gameObject.tag.Equals("mobs") && cooldown >= Savecooldown && rot == false)
        {
            GameObject shot = Instantiate(Projectile, FireSource.position, FireSource.rotation);
            // A negative x scale is what turretBullet reads to travel west, so scale and velocity
            // must agree.
            shot.GetComponent<Transform>().localScale = new Vector3(-1, 1, 1);
            shot.GetComponent<Rigidbody2D>().velocity = new Vector3(-bulletSP, 0, 0);
            AS.Play();
            Debug.Log("fireR");
            cooldown = 0;
        }
    }
}
