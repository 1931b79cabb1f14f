/*
 * Destroys its object when timeLmt runs out or when no camera renders it.
 */
using UnityEngine;

public class EnemyTimeLimit : MonoBehaviour 
{
	public float timeLmt;

	
	void Start () 
	{
	}
	
	void Update () 
	{
		timeLmt -= Time.deltaTime;

		if (timeLmt <= 0)
		{
			Destroy (this.gameObject);
		}
	}

	void OnBecameInvisible()
	{
		Destroy (this.gameObject);
	}
}
