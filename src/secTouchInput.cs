/*
 * Reports touches on colliders by writing to a UI Text. When the first finger is in touchPhase, it
 * converts the finger's screen position to world space. It then casts from there along the
 * camera's forward axis and writes to tcheck if something was hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class secTouchInput : MonoBehaviour
{
    /// <summary>
    /// Never reassigned, so only touches in their Ended frame are handled and the label finally
    /// reads Ended check.
    /// </summary>
    TouchPhase touchPhase = TouchPhase.Ended;
    Vector3 touchPosWorld;
    public Text tcheck;

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == touchPhase)
            {
                touchPosWorld = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                // Physics2D needs a 2D point, so z is dropped.
                Vector2 touchPosWorld2D = new Vector2(touchPosWorld.x, touchPosWorld.y);

                RaycastHit2D hitInformation = Physics2D.Raycast(touchPosWorld2D, Camera.main.transform.forward);

                if (hitInformation.collider != null)
                {
                    GameObject touchedObject = hitInformation.transform.gameObject;
                    Debug.Log("Touched " + touchedObject.transform.name);
                    {

                        tcheck.text = "touched check";
                    }
                    

                    if (touchPhase == TouchPhase.Began)
                    {
                        tcheck.text = "began check";
                    }
                    if (touchPhase == TouchPhase.Stationary)
                    {
                        tcheck.text = "stationary check";
                    }
                    if (touchPhase == TouchPhase.Ended)
                    {
                        tcheck.text = "Ended check";
                    }
                }
            }

        }
    }
}
