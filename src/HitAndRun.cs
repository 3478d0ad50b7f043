/*
 * Makes a mob fire Bullet horizontally from tr while a turret or player stays in its trigger. When
 * mobMovement.Rigth is true the shot travels toward negative x. cooldown counts callbacks, not
 * seconds: every OnTriggerStay2D call for any collider raises it by one, and a shot resets it to
 * 0.
 */
using UnityEngine;

public class HitAndRun : MonoBehaviour
{
    public GameObject Bullet;
    public Transform tr;
    public float speed;
    public mobMovement mm;
    public float cooldown;
    public float savecooldown;
    public AudioSource FireSound;
    // Start is called before the first frame update
    void Start()
    {
        mm = GetComponent<mobMovement>();
        cooldown = savecooldown;
        FireSound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
   public void OnTriggerStay2D(Collider2D collision)
   {
       
       // Because cooldown starts at savecooldown, the first contact fires at once. Example:
       // savecooldown 50 allows at most one shot per 50 trigger-stay calls, and those come once
       // per physics step for each overlapping collider.
       if(cooldown >= savecooldown)
       {
           if(collision.gameObject.CompareTag("Turret") || collision.gameObject.CompareTag("Player"))
        {
            if(mm.Rigth)
            {
                GameObject shot = Instantiate(Bullet, tr.position, tr.rotation);
                shot.GetComponent<Rigidbody2D>().velocity = new Vector3(-speed,0,0);
                FireSound.Play();
            }
            if(mm.Rigth == false)
            {
                GameObject shot = Instantiate(Bullet, tr.position, tr.rotation);
                shot.GetComponent<Rigidbody2D>().velocity = new Vector3(speed,0,0);
                FireSound.Play();
            }
            cooldown = 0f;
        }
       }
        cooldown++;
        
   }
}
