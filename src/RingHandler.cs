/*
 * Checkpoint ring that reacts to the player's collider. In free mode, a hit plays the checkpoint
 * sound and adds cash; the ring then hides 0.5 s later and returns after 15 s. In level mode, it
 * calls LevelHAndlerScript.NextPoint and GamePlayManagerScript.CheckPoints, then deactivates the
 * ring after 0.5 s.
 */
using UnityEngine;
using System.Collections;

public class RingHandler : MonoBehaviour
{


		void OnTriggerEnter (Collider other)
		{

				if (other.gameObject.tag.Equals ("Player")) {

						if (GameConstants.freeMode) {
										SoundManager.PlayCheckPoint (); 
										GamePlayManagerScript.UpdateCash ();
										StartCoroutine (hideNowAndActiveAgainFreeMode (0.5F));


						} else {

								LevelHAndlerScript.NextPoint ();

								// Disabled at once so a second trigger during the 0.5 s delay
								// cannot count the ring twice.
								GetComponent<BoxCollider> ().enabled = false;
								SoundManager.PlayCheckPoint (); 
								GamePlayManagerScript.UpdateCash ();
								GamePlayManagerScript.CheckPoints ();
								StartCoroutine (hideNow (0.5F));

						}
				}

		}

		IEnumerator hideNow (float delay)
		{
				yield return new WaitForSeconds (delay);

				gameObject.SetActive (false);

		}

		IEnumerator hideNowAndActiveAgainFreeMode (float delay)
		{
				yield return new WaitForSeconds (delay);
				GetComponent<MeshRenderer> ().enabled = false;
				GetComponent<BoxCollider> ().enabled = false;

				yield return new WaitForSeconds (15F);
				GetComponent<MeshRenderer> ().enabled = true;
				GetComponent<BoxCollider> ().enabled = true;
		}

		
}
