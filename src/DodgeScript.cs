/*
 * BCFDisable hides bx, sets the Animator bool "Do" and zeroes dodgeSt2; Update then counts
 * dodgeSt2 up once per frame and, once it reaches dodgeSt, shows bx again and clears "Do".
 */
using UnityEngine;

public class DodgeScript : MonoBehaviour
{

    public GameObject bx;
    public bool Dodge;
    public Animator refe;
    /// <summary>
    /// The count is in frames, so a value of 100 lasts longer at lower frame rates.
    /// </summary>
    public int dodgeSt = 100;
    public int dodgeSt2 = 100;

    void Start()
    {
        refe = GetComponent<Animator>();
    }

    void Update()
    {
        if(dodgeSt2 >= dodgeSt)
        {
            bx.SetActive (true);
            refe.SetBool ("Do",false);
        }
        else
        {
            dodgeSt2++;
        }
        
    }

    public void BCFDisable()
    {
        bx.SetActive (false);
        dodgeSt2 = 0;
        refe.SetBool ("Do",true);
        Debug.Log("Dodge");
    }
}
