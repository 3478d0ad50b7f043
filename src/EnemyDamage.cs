/*
 * Makes an enemy projectile deliver Damage to the first turret, gate or player it enters and then
 * destroy itself. Touching the floor destroys it without dealing damage.
 */
using UnityEngine;

public class EnemyDamage : MonoBehaviour
{
    public float Damage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

   private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Turret"))
        {
            // SendMessage calls a method of this name on the hit object's components, as
            // GateScript.GateDamage does for gates.
            other.transform.SendMessage("TurretDamage", Damage);
            Destroy(gameObject);
        }
        if(other.gameObject.CompareTag("Gate"))
        {
            other.transform.SendMessage("GateDamage", Damage);
            Destroy(gameObject);
        }
        if(other.gameObject.CompareTag("Player"))
        {
            other.transform.SendMessage("PlayerDamage", Damage);
            Destroy(gameObject);
        }
        if(other.gameObject.CompareTag("Floor"))
        {
            Destroy(gameObject);
        }
    }
}
