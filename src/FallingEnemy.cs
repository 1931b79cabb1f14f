using UnityEngine;

public class FallingEnemy : MonoBehaviour {

	private Rigidbody2D disRidgit;
	public float speed;

	// Use this for initialization
	void Start () 
	{
		disRidgit = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Velocity is set every frame, so collisions cannot change the fall speed for long.
		disRidgit.velocity = transform.up * -speed;
	}
}
