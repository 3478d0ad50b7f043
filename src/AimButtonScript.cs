/*
 * Turns a held UI aim button into continuous rotation of tr about its z axis. A press sets AimUp
 * or AimDown, depending on which of the UP and DOWN flags this button has. A release clears both,
 * and while a flag holds, Update turns tr within the limits.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AimButtonScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    bool pointerDown;
    float pointerDownTimer;
    public bool UP = false;
    public bool DOWN = false;
    public bool AimUp = false;
    public bool AimDown = false;
    public float limitUp;
    public float limitDown;
    public float ShootCoord = 1f;
    public float AimCoord;
    public Transform tr;
    void start()
    {
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
       
        pointerDown = true;
        Debug.Log("OnPointerDown");
        if(UP)
        {
            AimUp = true;
            
        }
        if(DOWN)
        {
            AimDown = true;
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        AimUp = false;
        AimDown = false;
        Debug.Log("OnPointerUp");
    }
    // Update is called once per frame
    void Update()
    {
        
        if (pointerDown)
        {
            
            // limitUp is the rotation's quaternion z component times 100, so 20 means z = 0.2,
            // about 23 degrees. The check reads the value from the previous frame, so one more
            // step can pass the bound.
            if(AimUp && limitUp <= 20)
            {
                Debug.Log("up");
                // Turns at 100 degrees per second, scaled by frame time.
                tr.Rotate (0, 0, (Time.deltaTime * 100));
            }
            if(AimDown && limitDown >= 0)
            {
                Debug.Log("down");
                tr.Rotate (0, 0, -(Time.deltaTime * 100));
            }
            // Both limits get the same value, so downward aim stops once the quaternion z drops
            // below zero.
            limitUp = tr.localRotation.z * 100;
            limitDown = tr.localRotation.z * 100;
        }
    }
}
