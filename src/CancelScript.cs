/*
 * Clicking this object sends CancelClick to CancelObject, aborting it if it is a build site.
 */
using UnityEngine;

public class CancelScript : MonoBehaviour
{
    public GameObject CancelObject;

    public void OnMouseDown()
    {
        CancelObject.SendMessage("CancelClick");
    }
}
