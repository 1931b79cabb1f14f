/*
 * Moves the player with W, A, S and D inside set x and y bounds, but only after a key has been
 * held for rugMeter seconds. It also reports trigger contacts to the game manager: an Enemy costs
 * 10 from highTime and a Health pickup adds 10, and both contacts destroy the other object.
 */
using UnityEngine;
using System.Collections;

public class RuggedControls : MonoBehaviour {

	public float moveSpeed;
	public float ruggedness;
	public float rugMeter;

	public GameObject manager;

	public float yUpLimit;
	public float yDownLimit;
	public float xRightLimit;
	public float xLeftLimit;

	public Animator anim;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// ruggedness drops every frame but is reset to rugMeter whenever no movement key is held.
		// For example, with rugMeter at 0.3, each fresh press waits 0.3 seconds before the player
		// moves.
		ruggedness -= Time.deltaTime;

		if (Input.GetKey (KeyCode.A))
		{
			// Keys are tested in the order A, D, W, S, so only the first held key counts and
			// diagonal movement cannot happen.
			if (ruggedness <= 0 && transform.position.x >= xLeftLimit)
			{
				GetComponent<Rigidbody2D> ().velocity = transform.right * -moveSpeed;
					
				anim.SetBool("walking", true);
			}
			else
			{	
				// When the player is blocked or still waiting, movement stops, but the walking
				// flag is left as it was.
				GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			}

		}
	
		else if (Input.GetKey (KeyCode.D))
		{
			if (ruggedness <= 0 && transform.position.x <= xRightLimit)
			{
				GetComponent<Rigidbody2D> ().velocity = transform.right * moveSpeed;
				
				anim.SetBool("walking", true);
			}
			else
			{	
				GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			}
		}

		else if (Input.GetKey (KeyCode.W))
		{
			if (ruggedness <= 0 && transform.position.y <= yUpLimit)
			{
				GetComponent<Rigidbody2D> ().velocity = transform.up * moveSpeed;
				
				anim.SetBool("walking", true);
			}
			else
			{	
				GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			}
		}

		else if (Input.GetKey (KeyCode.S))
		{
			if (ruggedness <= 0 && transform.position.y >= yDownLimit)
			{
				GetComponent<Rigidbody2D> ().velocity = transform.up * -moveSpeed;
				
				anim.SetBool("walking", true);
			}
			else
			{	
				GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			}
		}

		else
		{
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			ruggedness = rugMeter;
			anim.SetBool("walking", false);
		}
	}

	/// <summary>
	/// Disables the AudioSource half a second after an enemy hit.
	/// </summary>
	IEnumerator stopAudio()
	{
		yield return new WaitForSeconds (.5f);
		GetComponent<AudioSource>().enabled = false;
		StopAllCoroutines ();
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Audio is enabled for every trigger contact, but only the Enemy branch schedules
		// stopAudio to turn it off again.
		GetComponent<AudioSource>().enabled = true;
		
		if (col.gameObject.tag == "Enemy")
		{
			manager.GetComponent<GGJgameManager>().LoseHighTime(10f);
			Destroy (col.gameObject);
			StartCoroutine("stopAudio");
		}

		if(col.gameObject.tag == "Health")
		{
			manager.GetComponent<GGJgameManager>().GainHighTime(10f);
			Destroy (col.gameObject);
		}
	}
}
