/*
 * Flies left at constant speed while zigzagging vertically. It flips between up and down after a
 * random delay: the first comes after 0.1 to 1 seconds, and later ones after 0.1 to 0.4 seconds.
 */
using UnityEngine;

public class RandomEnemy : MonoBehaviour {

	private Rigidbody2D body;
	public float speed;
	public float upspeed;
	public float rand;
	public float randNum;
	public float timeRand;
	public bool randomizer;


	// Use this for initialization
	void Start () 
	{
		body = GetComponent<Rigidbody2D>();
		// The int overload excludes the maximum, so randNum is 0 to 9, and six of the ten values
		// start with rand = 1.
		randNum = Random.Range(0,10);
		timeRand = Random.Range(0.1f, 1);
		if(randNum <= 5)
		{
			randomizer = true;
		}
		else
		{
			randomizer = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(randomizer)
		{
			rand = 1;
		}
		else
		{
			rand = -1;
		}
		timeRand -= Time.deltaTime;
		if(timeRand <= 0)
		{
			randomizer = !randomizer;
			timeRand = Random.Range(0.1f, 0.4f);
		}

			body.velocity =  new Vector2 (-speed, (upspeed * rand));

	}
}
