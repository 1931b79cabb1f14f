using UnityEngine;

public class Projectile : MonoBehaviour {

	private Rigidbody2D body;
	public float speed;


	// Use this for initialization
	void Start () 
	{
		body = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Velocity is set every frame, so the projectile keeps a constant speed along its own
		// right axis.
		body.velocity = transform.right * -speed;
	}
}
