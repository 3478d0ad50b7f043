/*
 * Shows the Detect image while any object tagged mobs stays in this trigger and hides it when one
 * leaves. With several mobs inside, the first one to leave hides the image, and the next stay
 * callback shows it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDetector : MonoBehaviour
{
    public Image Detect;
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "mobs")
        {
             Detect.gameObject.SetActive(true);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "mobs")
        {
            Detect.gameObject.SetActive(false);
        }
    }
}
