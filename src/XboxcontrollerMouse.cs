using UnityEngine;

public class XboxcontrollerMouse : MonoBehaviour {


	public Vector3 position;



	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		// Axis names must match the input settings exactly.
		if(Input.GetButton("JoyStick X"))
		{


		}

		if(Input.GetButton("JotStick Y"))
		{

		}
	}
}
