using UnityEngine;

public class GateDmgScript : MonoBehaviour
{
    public float Damage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Destroys the parent, so this trigger must sit on a child of the mob's root object.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Gate"))
        {
            other.transform.SendMessage("GateDamage", Damage);
            Destroy(transform.parent.gameObject);
        }
    }
}
