using UnityEngine;

public class turretBullet : MonoBehaviour
{
    public float bulletSpeed;
    private Rigidbody2D mrb;
    public Transform tr;
    public bool east = true;

    // Start is called before the first frame update
    void Start()
    {
        mrb = GetComponent<Rigidbody2D>();
        tr = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // A mirrored x scale, as ShootScript gives a shot fired left, switches the bullet to moving
        // west, and it never switches back.
        if(gameObject.transform.localScale.x < 1)
        {
            east = false;
            Debug.Log("switch");
        }
        if (east == true)
        {
            // Velocity is overwritten every frame, so the force only adds within that frame.
            mrb.velocity = new Vector2(bulletSpeed, 0);
            mrb.AddForce(new Vector2(bulletSpeed, mrb.velocity.y / 2));
        }
        if (east == false)
        {
            mrb.velocity = new Vector2(-bulletSpeed, 0);
            mrb.AddForce(new Vector2(-bulletSpeed, mrb.velocity.y / 2));
        }
    }
}
