using UnityEngine;

public class NormalEnemy : MonoBehaviour {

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
		// Velocity is set every frame, so the enemy keeps a constant leftward speed.
		disRidgit.velocity = transform.right * -speed;
	}
}
