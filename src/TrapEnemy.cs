/*
 * Moves left until it is within inRange of the Player-tagged object, then replaces itself with an
 * enemeh instance at the same position and rotation.
 */
using UnityEngine;

public class TrapEnemy : MonoBehaviour {

	GameObject player;
	public float speed;
	public float inRange;
	private Rigidbody2D body;
	public GameObject enemeh;


	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		body = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		body.velocity = transform.right * -speed;
		if(Vector2.Distance(transform.position, player.transform.position)<inRange) 
		{
			Instantiate(enemeh, transform.position, transform.rotation);
			Destroy(this.gameObject);
		}
	}
}
