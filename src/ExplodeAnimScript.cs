using UnityEngine;
using UnityEngine.UI;

public class ExplodeAnimScript : MonoBehaviour
{
    public float ED = 50f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // ED counts frames, not seconds, so 50 lasts about 50 frames at any frame rate.
        if (ED <= 0)
        {
            Destroy(gameObject);
        }
        ED--;
    }
}
