using UnityEngine;

public class MainmenubuttonSettings : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void stageloader(int scene)
	{
		// Scene is given by build index from the button's argument.
		Application.LoadLevel (scene);
	}
	public void exitmenu()
	{
		Application.Quit ();
	}
}
