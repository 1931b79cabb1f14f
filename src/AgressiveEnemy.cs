/*
 * Chases the Player-tagged object each frame until the player is level with or right of it, then
 * moves left at a constant velocity.
 */
using UnityEngine;

public class AgressiveEnemy : MonoBehaviour {

	private Rigidbody2D body;
	private GameObject player;
	public float speed;
	public float upSpeed;
	public bool saddened;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		body = GetComponent<Rigidbody2D>();
		saddened = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(saddened == false)
		{
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
		}
		else
		{
			body.velocity = transform.right * -speed;
		}
		// Nothing resets saddened to false after Start, so the switch to leftward movement is
		// permanent.
		if(player.transform.position.x >= transform.position.x)
		{
			saddened = true;
		}
	}
}
