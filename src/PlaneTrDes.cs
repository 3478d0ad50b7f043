using UnityEngine;

/// <summary>
/// Destroys its own object on its first frame, so it never lasts past Start.
/// </summary>
public class PlaneTrDes : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
