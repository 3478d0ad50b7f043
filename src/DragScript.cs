/*
 * Lets a finger drag this rigidbody around the 2D world. A drag starts only when the touch begins
 * over this object's own collider, and it stores the finger-to-centre offset. MovePosition then
 * follows the finger while it stays over that collider, until the touch ends.
 */
using UnityEngine;

public class DragScript : MonoBehaviour
{

    private float deltaX;
    private float deltaY;
    private Rigidbody2D rb;
    private bool moveAllowed;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // A newly created PhysicsMaterial2D has no bounciness; it is removed once a drag starts.
        PhysicsMaterial2D NoBounce = new PhysicsMaterial2D();
        GetComponent<CircleCollider2D>().sharedMaterial = NoBounce;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // With two or more fingers down, the second finger drives the drag instead of the
            // first.
            if (Input.touchCount > 1)
                touch = Input.GetTouch(1);

            Vector2 touchPosition = Camera.main.ScreenToWorldPoint(touch.position);

            switch (touch.phase)
            {

                case TouchPhase.Began:
                    if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPosition))
                     {
                        // The offset stops the centre from snapping under the finger: grabbing 0.3
                        // right of centre keeps the object 0.3 left of the finger.
                        deltaX = touchPosition.x - transform.position.x;
                        deltaY = touchPosition.y - transform.position.y;
                        moveAllowed = true;
                        rb.freezeRotation = true;
                        rb.velocity = new Vector2(0, 0);
                        GetComponent<CircleCollider2D>().sharedMaterial = null;
                    }
                    break;

                case TouchPhase.Moved:
                    if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPosition) && moveAllowed)
                    {
                        rb.MovePosition(new Vector2(touchPosition.x - deltaX, touchPosition.y - deltaY));
                    }
                    break;

                case TouchPhase.Ended:
                    moveAllowed = false;
                    break;
            }
        }

    }
}
