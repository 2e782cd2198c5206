/*
 * On each physics step, it sets a fixed X angle, copies the followed tyre's X angle into Y, and
 * zeroes Z.
 */
using UnityEngine;

public class TyreInWater : MonoBehaviour
{
		public GameObject tyretoFollow;
		public float XAxis = 270;

		void FixedUpdate ()
		{
				gameObject.transform.eulerAngles = new Vector3 (XAxis,tyretoFollow.transform.eulerAngles.x,0);

		}
}
