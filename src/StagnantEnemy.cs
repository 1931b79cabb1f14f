/*
 * Drifts left and fires three proj copies from FP1, FP2 and FP3, using their rotations, whenever
 * reloadTime reaches zero.
 */
using UnityEngine;

public class StagnantEnemy : MonoBehaviour {

	public float reloadTime;
	public float reloadCount;

	private Rigidbody2D body;
	public float speed;
	public GameObject proj;
	public Transform FP1;
	public Transform FP2;
	public Transform FP3;

	// Use this for initialization
	void Start () 
	{
		body = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		body.velocity = transform.right * -speed;
		// The first volley follows the starting reloadTime, and later volleys come every
		// reloadCount seconds.
		reloadTime -= Time.deltaTime;

		if(reloadTime <= 0)
		{
			Instantiate(proj, FP1.position, FP1.rotation);
			Instantiate(proj, FP2.position, FP2.rotation);
			Instantiate(proj, FP3.position, FP3.rotation);
			reloadTime = reloadCount;
		}
	}
}
