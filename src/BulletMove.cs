/*
 * Sets a bullet's course once at spawn from the player's facing in DirAnim and the aim value
 * limitUp in AimButtonScript, then drives the Rigidbody2D along that fixed course every frame.
 */
using UnityEngine;

public class BulletMove : MonoBehaviour
{

    public Rigidbody2D mrb;
    public float xPos;
    public float yPos;
    public AimButtonScript ABS;
    public DirAnim DR;
    void Start()
    {
        mrb = GetComponent<Rigidbody2D>();
        ABS = FindObjectOfType<AimButtonScript>();
        DR = FindObjectOfType<DirAnim>();

        if(DR.turned == true)
        {
            // With the facing flag true, an xPos of 1 becomes -20, and a limitUp of 8 gives yPos 8
            // × 2 = 16.
            xPos = -xPos*20;
            yPos = (ABS.limitUp) * (ABS.limitUp/4);
            transform.eulerAngles = new Vector3(-1, -1, -ABS.limitUp);
        }
        else
        {
            yPos = ABS.limitUp ;
            xPos = xPos*10;
            transform.eulerAngles = new Vector3(1, 1, ABS.limitUp);
        }
    }

    void Update()
    {
        // Keeps the vertical part from going below zero.
        if(yPos <= 0)
        {
            yPos = 0;
        }
        mrb.velocity = new Vector2(xPos, yPos);
        mrb.AddForce(new Vector2(xPos, yPos));
        
    }
}
