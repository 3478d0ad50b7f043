/*
 * Shoot spawns the Bullet prefab at FireSource with no rotation and plays the shot sound, and the
 * bullet's own BulletMove sets its course. TurnStateOn and TurnStateOff set turn, and Update turns
 * it into currentB, which is either PosBullet or the negated NegBullet.
 */
using UnityEngine;

public class ShootButtonScript : MonoBehaviour
{
    
    public Transform FireSource;
    public GameObject Bullet;
    public float bulletSpeed;
    public Transform fixpos;
    public Transform Zpos;

    public bool turn;
    public float PosBullet;
    public float NegBullet;
    public float currentB;

    public AudioSource AS;

    void Start ()
    {
        fixpos = GetComponent<Transform>();
        AS = GetComponent<AudioSource>();
    }

	 void Update ()
     {
         
         if(turn == false)
         {
           currentB = PosBullet;
         }
         if(turn == true)
         {
             currentB = -NegBullet;
         }
    }

    public void Shoot()
    {
        if(turn == true)
        {
           Instantiate (Bullet, FireSource.position, Quaternion.identity);
           // Play with a delay of 0 starts the clip at once, restarting it if it is already
           // playing.
           AS.Play(0);
        }
        if(turn == false)
        {
            Instantiate (Bullet, FireSource.position, Quaternion.identity);
            AS.Play(0);
        }
    }

    public void TurnStateOn()
    {
        turn = true;
    }

    public void TurnStateOff()
    {
        turn = false;
    }
    
   
}
