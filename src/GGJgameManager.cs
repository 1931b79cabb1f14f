/*
 * Counts highTime down on a timer Image. Each time instaTime expires, it spawns one of four enemy
 * prefabs at x 8 and a random y from -4.5 to 1.5, with each prefab taking one quarter of a 0–100
 * roll. Other scripts change the countdown through LoseHighTime and GainHighTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class GGJgameManager : MonoBehaviour {

	public GameObject timer;
	public GameObject normEnemy;
	public GameObject fastEnemy;
	public GameObject stagEnemy;
	public GameObject randEnemy;

	public float highTime;

	public float instaTime;
	public float reloadTime;

	public float randInsta;
	public float what2Insta;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		highTime -= Time.deltaTime;
		// fillAmount spans 0 to 1, so a highTime of 100 fills the bar and 50 half-fills it.
		timer.GetComponent<Image>().fillAmount = highTime/100;

		randInsta = Random.Range(-4.5f, 1.5f);
		instaTime -= Time.deltaTime;

		if(instaTime <= 0)
		{
			what2Insta = Random.Range(0f, 100f);
			if(what2Insta <= 25)
			{
				Instantiate(normEnemy,new Vector3(8f, randInsta, 0f), Quaternion.identity);
			}
			else if(what2Insta > 25 && what2Insta <= 50)
			{
				Instantiate(fastEnemy,new Vector3(8f, randInsta, 0f), Quaternion.identity);
			}
			else if(what2Insta > 50 && what2Insta <= 75)
			{
				Instantiate(stagEnemy,new Vector3(8f, randInsta, 0f), Quaternion.identity);
			}
			else if(what2Insta > 75 && what2Insta <= 100)
			{
				Instantiate(randEnemy,new Vector3(8f, randInsta, 0f), Quaternion.identity);
			}
			instaTime = reloadTime;
			// This check runs only when a spawn fires, so loading scene 3 can come up to
			// reloadTime after highTime reaches zero.
			if(highTime <= 0)
			{
				Application.LoadLevel(3);
			}
		}
	}
	public void LoseHighTime(float lose)
	{
		highTime -= lose;
	}
	public void GainHighTime(float gain)
	{
		highTime += gain;
	}
}
