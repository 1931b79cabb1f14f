using UnityEngine;
using UnityEngine.UI;

public class CameraShake : MonoBehaviour {

	public float amplitude;
	public float duration;
	Vector3 initialposition;

	// Use this for initialization
	void Start () 
	{
		initialposition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The offset is recomputed from the start position each frame, so the shake never drifts
		// away from it.
		transform.localPosition = initialposition + Random.insideUnitSphere * amplitude;
	}
}
