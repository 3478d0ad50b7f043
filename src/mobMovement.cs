using UnityEngine;

/// <summary>
/// Moves sideways at a constant speed. Rigth flips the sign once at start, so mobs marked Rigth
/// travel the opposite way.
/// </summary>
public class mobMovement : MonoBehaviour
{
    public float speed;
    private Rigidbody2D mrb;
    public Transform Tr;
    public bool Rigth;

    // Start is called before the first frame update
    void Start()
    {
        mrb = GetComponent<Rigidbody2D>();
        Tr = transform;
        if (Rigth)
        {
            speed = -speed;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        mrb.velocity = new Vector2(speed, 0);
        mrb.AddForce(new Vector2(speed, mrb.velocity.y / 2));
    }
}
