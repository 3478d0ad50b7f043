/*
 * Pushes a 2D rigidbody left or right at movespeed when moveLeft or moveRight is called from
 * elsewhere, using the Rigidbody2D that Start fetches.
 */
using UnityEngine;

public class walk : MonoBehaviour 
{

	public float movespeed;
	public Rigidbody2D mrb;
	public Animator anim;
	public Transform tr;

	public bool presseddown;
	public bool left;
	public bool right;
	private float Directionx;
	public bool turn = true;


	// Use this for initialization
	private void Start () 
	{
		mrb = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
		tr = GetComponent<Transform> ();
	}

	// Update is called once per frame
	void Update () 
	{



	}

	public void moveLeft()
	{
		// Assigning velocity also zeroes vertical speed on each call; the force added next acts on
		// top of that velocity in the following physics step.
		mrb.velocity = new Vector2 (-movespeed, 0);
		mrb.AddForce (new Vector2 (-movespeed, 0));
	}

	public void moveRight()
	{
		mrb.velocity = new Vector2 (movespeed, 0);
		mrb.AddForce (new Vector2 (movespeed, 0));
	}



}
