using UnityEngine;

public class NormalEnemy : MonoBehaviour {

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
		// Velocity is set every frame, so the enemy keeps a constant leftward speed.
		body.velocity = transform.right * -speed;
	}
}
