/*
 * While the screen is touched, turns the object about z by the angle from the first touch toward
 * the object.
 */
using UnityEngine;

public class aimScript : MonoBehaviour
{
    
    void Update()
    {
        if(Input.touchCount > 0)
        {
            Vector2 positionInWorld = transform.position;
            Vector2 mouseOnScreen = Input.touches[0].position;
            // The touch position is converted to world space.
            Vector3 worldPos = Camera.main.ScreenToWorldPoint (mouseOnScreen);
            worldPos.z = transform.position.z;

            // Both arguments are in world space.
            float angle = AngleBetweenTwoPoints (positionInWorld, worldPos);

            transform.rotation = Quaternion.Euler(new Vector3(0f,0f,angle));
        }
    }

    float AngleBetweenTwoPoints(Vector3 a, Vector3 b)
    {
        // Subtracts b from a, so the angle points away from b: a touch straight to the right of
        // the object gives atan2(0, negative) = 180°.
        return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
    }

}
