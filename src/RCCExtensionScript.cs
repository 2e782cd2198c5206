/*
 * Keeps the car's water spray and guide arrow in step with play. Every frame, it turns emission on
 * for all particle systems under waterParticleParent when CarScript.speed is 15 or more, and off
 * below that. The two static delegates let other code move Arrow to either the ArrowPosition or
 * the ArrowOldPosition anchor on every enabled instance at once.
 */
using UnityEngine;

public class RCCExtensionScript : MonoBehaviour
{
		public delegate void fpsarrow ();

		public delegate void simplearrow ();

		public static fpsarrow FPSArrowPosition;
		public static simplearrow SimpleArrowPosition;
		public GameObject ArrowPosition, Arrow, ArrowOldPosition;
		public RCC_CarControllerV3 CarScript;
		public GameObject waterParticleParent;

		void Start ()
		{

		}

		void OnEnable ()
		{
				// Adding in OnEnable and removing in OnDisable keeps disabled instances out of the
				// static delegates, which outlive the object.
				FPSArrowPosition += FpsArrowPosition;
				SimpleArrowPosition += simpleArrowPosition;

		}

		void OnDisable ()
		{
				FPSArrowPosition -= FpsArrowPosition;
				SimpleArrowPosition -= simpleArrowPosition;
		}

		void Update ()
		{
				if (CarScript.speed < 15) {
						StopParticles ();
				} else {
						StartParticles ();			
				}
		}

		void StopParticles ()
		{
				int childrens = waterParticleParent.transform.childCount;
				// Each child of waterParticleParent must carry a ParticleSystem.
				for (int i = 0; i < childrens; i++) {
						waterParticleParent.transform.GetChild (i).GetComponent<ParticleSystem> ().enableEmission = false;
				}
		}

		void StartParticles ()
		{
				int childrens = waterParticleParent.transform.childCount;
				for (int i = 0; i < childrens; i++) {
						waterParticleParent.transform.GetChild (i).GetComponent<ParticleSystem> ().enableEmission = true;
				}
		}

		void simpleArrowPosition ()
		{
				Arrow.transform.position = ArrowOldPosition.transform.position;
		}

		void FpsArrowPosition ()
		{
				Arrow.transform.position = ArrowPosition.transform.position;
		}
	
}
