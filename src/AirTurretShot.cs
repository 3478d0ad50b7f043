/*
 * Anti-air turret that tracks mobs entering its 2D trigger and periodically strikes the oldest one
 * still tracked. Trigger enter and exit keep enemiesInRange and EFire in step. Update fires at
 * enemiesInRange[0] whenever a frame counter reaches durationshot: it spawns EAnim on the target,
 * sends it MobDamage with ADamage and plays the audio.
 */
using System.Collections.Generic;
using UnityEngine;

public class AirTurretShot : MonoBehaviour
{
    public float ADamage;
    public List<GameObject> enemiesInRange;
    public GameObject[] EnemyR;
    /// <summary>
    /// Static, so every turret shares one firing interval. It is counted in frames, not seconds, so
    /// the default 100 gives one shot every 101 frames.
    /// </summary>
    public static float durationshot = 100;
    public float Timedduration;
    public GameObject PrioretizeT;
    public GameObject EAnim;
    public bool EFire;
    public AudioSource AS;

    // Start is called before the first frame update
    void Start()
    {
        enemiesInRange = new List<GameObject>();
        Timedduration = durationshot;
        AS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    { 
       
            if (EFire == true)
            {
                PrioretizeT = enemiesInRange[0];
                if (Timedduration >= durationshot)
                {
                    Instantiate(EAnim, PrioretizeT.transform.position, PrioretizeT.transform.rotation);
                    PrioretizeT.SendMessage("MobDamage", ADamage);
                    AS.Play();
                    Debug.Log("targetFire");
                    Timedduration = 0;
                }
                else
                {
                    Timedduration++;
                }
            }
            else
            {
            Debug.Log("StopFire");
            // Resetting to the full interval means the next mob to arrive is hit on the following
            // frame, with no wait.
            Timedduration = durationshot;

            }
        
    }
    private void OnEnemyDestroy(GameObject enemy)
    {

        enemiesInRange.Remove(enemy);
        // Recomputed from the list size, so firing stops only when the last tracked enemy is
        // removed.
        EFire = enemiesInRange.Count > 0;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("mobs"))

        {
            enemiesInRange.Add(other.gameObject);
            EFire = true;
            Debug.Log("target lock");
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("mobs"))

        { 
            enemiesInRange.Remove(other.gameObject);
            if (enemiesInRange.Count == 0)
            {
                EFire = false;
                Debug.Log("target Lost");
            }
           
        }
    }

}
