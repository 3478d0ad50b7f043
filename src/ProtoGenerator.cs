using UnityEngine;

public class ProtoGenerator : MonoBehaviour
{
    public GameObject SpawnObject;
    // Start is called before the first frame update
    void Start()
    {
        // Spawns one SpawnObject at this position when the object starts.
        Instantiate(SpawnObject, transform.position,transform.rotation);
    }
}
