using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lets a finger drag this target's body around.
/// </summary>
public class TargetSystem : MonoBehaviour
{
    private float deltaX;
    private float deltaY;
    private Rigidbody2D rb;
    private bool moveAllowed;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // A fresh default material is set here, and it is cleared to null when a drag begins.
        PhysicsMaterial2D newMat = new PhysicsMaterial2D();
        GetComponent<CircleCollider2D>().sharedMaterial = newMat;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // With two or more fingers down, the second touch drives the target, so aiming with
            // one finger and dragging with another can work together.
            if (Input.touchCount > 1)
            {
                touch = Input.GetTouch(1);
            }
        /*convert distance from touchlocation pixels to world point*/
            Vector2 touchLocation = Camera.main.ScreenToWorldPoint(touch.position);

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchLocation)) ///confirming the touch location is withinthe targets location
                    {
                        // Keeping the offset between finger and centre stops the target jumping so
                        // that its centre sits under the finger.
                        deltaX = touchLocation.x - transform.position.x; ///for moving the target from index to middle, changing the actual appearance in the designated point of the touch location
                        deltaY = touchLocation.y - transform.position.y;
                        moveAllowed = true;
                        rb.freezeRotation = true;
                        // The velocity is zeroed so leftover momentum does not fight MovePosition
                        // during the drag.
                        rb.velocity = new Vector2(0, 0);
                        GetComponent<CircleCollider2D>().sharedMaterial = null;
                        //stopping the target from rotating while in motion 
                    }
                    break;
                case TouchPhase.Moved:
                    // Moves are ignored once the finger slides off the collider, so a fast drag
                    // drops the target until a new touch begins on it.
                    if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchLocation) && moveAllowed)
                    {
                        rb.MovePosition(new Vector2(touchLocation.x - deltaX, touchLocation.y - deltaY));
                        //adjusting the position of the target in the direction of the moved touch location
                    }
                    break;
                case TouchPhase.Ended:
                    moveAllowed = false;
                    break; ///when the touch stops, this script brings the target's motion to an end
            }
        }
    }
}
