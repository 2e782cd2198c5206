/*
 * Spins the object about its Y axis at 5 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class RotateCar : MonoBehaviour {
	
	void Start () {
	
	}

	void Update ()
	{
		transform.Rotate (new Vector3 (0, 5 * Time.deltaTime, 0));
	}
}
