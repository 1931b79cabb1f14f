using UnityEngine;

public class paralax : MonoBehaviour {

	private Rigidbody2D body;
	public float speed;
	public float goal;
	
	// Use this for initialization
	void Start () 
	{
		body = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		body.velocity = transform.right * -speed;
		// Wraps to x = 19 once goal is reached, giving an endless scroll; z resets to 0.
		if(transform.position.x <= goal)
		{
			transform.position = new Vector3(19,transform.position.y);
		}
	}
}
