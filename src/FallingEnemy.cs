using UnityEngine;

public class FallingEnemy : MonoBehaviour {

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
		// Velocity is set every frame, so collisions cannot change the fall speed for long.
		body.velocity = transform.up * -speed;
	}
}
