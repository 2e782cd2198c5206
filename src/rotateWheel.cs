using UnityEngine;

public class rotateWheel : MonoBehaviour
{
		

		void Start ()
		{
		
		}

		// Update is called once per frame
		void Update ()
		{
				// rpm/60*360 gives degrees per second, e.g. 120 rpm is 720°/s, or 12° per frame at
				// 60 fps.
				transform.Rotate (new Vector3 (GetComponent<WheelCollider> ().rpm / 60 * 360 * Time.deltaTime, 0, 0));

		}
}
