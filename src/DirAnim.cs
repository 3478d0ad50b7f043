/*
 * Holds the player's facing, walking and crouching flags, which other code sets through TurnBased,
 * AnimTrigger and AnimCrouch, and applies them every frame: turned mirrors the object through its
 * scale, and the other two drive the Animator bools "walk" and "crouch".
 */
using UnityEngine;

public class DirAnim : MonoBehaviour
{
    /// <summary>
    /// Starts true, so the object begins mirrored; BulletMove also reads it when a bullet spawns.
    /// </summary>
    public bool turned = true;
    public bool animT;

    public float movespeed;
    private float Directionx;
    public DirectionTrigger DT;
    public Animator anim;
    public Transform tr;

    public bool crouch;
    void Start ()
    {
        anim = GetComponent<Animator>();
        DT = FindObjectOfType<DirectionTrigger>();
        tr = GetComponent<Transform>();
    }
	
	void Update () 
    {
	
        if(turned)
        {
            // An x scale of -1 mirrors this object and all of its children.
            tr.localScale = new Vector3(-1f,1f,1f);
            turned = true;
        }
        if(!turned)
        {
            tr.localScale = new Vector3(1f,1f,1f);
            turned = false;
        }

        if(animT)
        {
            anim.SetBool("walk", true);
        }
        else
        {
            anim.SetBool("walk", false);
        }

        if(crouch)
        {
            anim.SetBool("crouch",true);
        }
        else
        {
            anim.SetBool("crouch",false);
        }
            
     
	}
    public void TurnBased(bool TE)
    {
        turned = TE;
    }

    public void AnimTrigger(bool TA)
    {
        animT = TA;
    }

    public void AnimCrouch(bool crouchP)
    {
        crouch = crouchP;
    }
    
   
}
