/*
 * Zeroes the object's Z angle 1 s after start and then every 10 s, keeping X and Y. Each pass
 * starts the next coroutine before it ends.
 */
using UnityEngine;
using System.Collections;

public class SetZAxis : MonoBehaviour
{
		
		void Start ()
		{
				StartCoroutine (setRotation (1F));
		}

		IEnumerator setRotation (float delay)
		{
		
				yield return new WaitForSeconds (delay);
				gameObject.transform.eulerAngles = new Vector3 (gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, 0);
				StartCoroutine (setRotation (10F));
		}
}
