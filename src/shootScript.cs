/*
 * Fires a projectile from this object toward the world point of each new first touch. The offset
 * is normalized, so the speed is bulletSpeed at any touch distance.
 */
using UnityEngine;
using UnityEngine.UI;

public class shootScript : MonoBehaviour
{
    public GameObject projectile;
    public float bulletSpeed;

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {

                Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

                Vector2 shootLaunch = mousePos - new Vector2(transform.position.x, transform.position.y);
                // Example: a touch 3 units right and 4 up gives direction (0.6, 0.8). A touch
                // right on this object gives a near-zero offset, which Normalize turns to zero, so
                // the shot does not move.
                shootLaunch.Normalize();

                GameObject projectileSpawnProj = Instantiate(projectile, transform.position, Quaternion.identity);
                projectileSpawnProj.GetComponent <Rigidbody2D>().velocity = shootLaunch * bulletSpeed;
                
            }
        }
    }
}
