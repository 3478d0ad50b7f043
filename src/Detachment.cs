using UnityEngine;

public class Detachment : MonoBehaviour
{
    public Transform child;
    void Awake()
    {
        // Unparents every child of child, so they stop following its transform.
        child.DetachChildren();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
