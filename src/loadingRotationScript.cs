using UnityEngine;

public class loadingRotationScript : MonoBehaviour
{

		// Update is called once per frame
		void Update ()
		{
				// Turns 150 degrees per second on Z, whatever the frame rate. The negative sign
				// sets the direction.
				transform.eulerAngles = new Vector3 (0, 0, transform.eulerAngles.z + Time.deltaTime * -150f);
		}
}
