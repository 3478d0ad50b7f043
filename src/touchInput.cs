/*
 * Tracks a single-finger swipe. Began stores the start point, Moved updates direction and Ended
 * marks the swipe chosen, with phases echoed to testshow.
 */
using UnityEngine;
using UnityEngine.UI;

public class touchInput : MonoBehaviour
{

    public Vector2 startPos;
    public Vector2 direction;
    public bool directionChosen;
    public Text testshow;
    // Update is called once per frame
    void Update()
    {
        Debug.Log("check");
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    startPos = touch.position;
                    // A new touch clears the previous swipe.
                    directionChosen = false;
                    testshow.text = "began";
                    break;
                case TouchPhase.Moved:
                    // Screen-space vector from the start point: a start of (100,200) and a current
                    // position of (160,180) give (60,-20).
                    direction = touch.position - startPos;
                    break;
                case TouchPhase.Ended:
                    directionChosen = true;
                    testshow.text = "end";
                    break;
            }
        }
        if (directionChosen)
        {

        }
    }
}
