/*
 * Pages through an array of Text elements. The page methods hide every entry and move the index,
 * and Update shows the current entry and hides whichever button would step past either end.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueSystem : MonoBehaviour {

	public Text[] DialogueText;	
	public int currenttext;
	public GameObject prevbutton;
	public GameObject nextbutton;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		DialogueText[currenttext].enabled = true;

		if(currenttext == 0)
		{
			prevbutton.SetActive(false);
		}
		else
		{
			prevbutton.SetActive(true);
		}
		// With a single entry, both checks match, so both buttons stay hidden.
		if(currenttext == DialogueText.Length-1)
		{
			nextbutton.SetActive(false);
		}
		else
		{
			nextbutton.SetActive(true);
		}
	}

	public void prevpage()
	{
		for(int a = 0; a<DialogueText.Length; a++)
		{
		DialogueText[a].enabled = false;
		}
		currenttext -= 1;
	}
	public void nextpage()
	{
		for(int a = 0; a<DialogueText.Length; a++)
		{
		DialogueText[a].enabled = false;
		}
		currenttext += 1;
	}


}
