/*
 * Ground enemy that drives horizontally, halts and shoots when it touches a turret, gate or
 * player, and turns back once at a Rigth trigger. Trigger callbacks set the move, Shoot and Rigth
 * flags. Update applies those flags each frame and fires on a frame-counted cooldown.
 */
using UnityEngine;

public class TankScript : MonoBehaviour
{
    public float speed;
    private Rigidbody2D mrb;
    public AudioSource fireSound;
    public bool Rigth;
    private bool Shoot;
    private bool move = true;
    public float Savecooldown;
    public float cooldown = 100;
    public GameObject Projectile;
    public Transform Firesource;

    // Start is called before the first frame update
    void Start()
    {
        mrb = GetComponent<Rigidbody2D>();
        Savecooldown = cooldown;
        fireSound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            mrb.velocity = new Vector2(speed, 0);
            mrb.AddForce(new Vector2(speed, mrb.velocity.y / 2));
        }
        if (!move)
        {
            // Stopped means zero velocity every frame; the force added after it is also zero
            // because y was just reset.
            mrb.velocity = new Vector2(0, 0);
            mrb.AddForce(new Vector2(0, mrb.velocity.y / 2));
        }
        if (Shoot && cooldown >= Savecooldown)
        {
          GameObject shot =  Instantiate(Projectile, Firesource.position, Firesource.rotation);
          // Shell speed is ten times the tank's, so the shell flies the way the tank is heading: a
          // speed of -1.5 gives -15.
          shot.GetComponent<Rigidbody2D>().velocity = new Vector3(speed*10, 0,0);
          fireSound.Play();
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
            Debug.Log("turn");
            // Reverses and doubles speed, so 1 becomes -2, and applies a fixed mirrored scale.
            // Rigth makes this happen only once across the enter and stay callbacks.
            speed = -speed * 2;
            transform.localScale = new Vector3(-3, 3, 3);
            Debug.Log(speed + " speed");
            Rigth = true;
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Equals("Turret") || collision.gameObject.tag.Equals("Gate") || collision.gameObject.tag.Equals("Player"))
        {
            move = false;
            Shoot = true;
        }
        if (collision.gameObject.tag.Equals("Rigth") && Rigth == false)
        {
            Debug.Log("turn");
            speed = -speed * 2;
            transform.localScale = new Vector3(-3, 3, 3);
            Debug.Log(speed + " speed");
            Rigth = true;

        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Only leaving a Turret restarts driving; leaving a Gate or Player does not.
        if (collision.gameObject.tag.Equals("Turret"))
        {
            move = true;
            Shoot = false;
        }
    }
}
