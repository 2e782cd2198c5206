/*
 * Water volume that swaps the car's visuals between land and water. On entry, it places a splash
 * at the player, shows a UI splash, turns on the water tyre meshes and the water particle, and
 * turns off the sand particles, mud tyres and exhaust. On exit, it reverses this. The static
 * CarInWater flag is shared by every water volume and is read in OnTriggerStay. Start puts the car
 * in the mud-tyre state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WaterScript : MonoBehaviour
{
		public GameObject WaterTyres, MudTyres, WaterParticle, SandParticle, Exast, waterSplash,waterSplashUI;
		/// <summary>
		/// Static, so an exit from any volume clears it for all of them.
		/// </summary>
		public static bool CarInWater;

		void Start ()
		{
				CarInWater = false;
				Reset ();
				ShowMudTyres ();
		}

		void ShowMudTyres ()
		{
				Exast.SetActive (true);
				CarInWater = false;
				int childrens = MudTyres.transform.childCount;
				
				for (int i = 0; i < childrens; i++) {
						MudTyres.transform.GetChild (i).GetComponent<MeshRenderer> ().enabled = true;
				}
		}

		void HideMudTyres ()
		{
				Exast.SetActive (false);
				int childrens = MudTyres.transform.childCount;
				
				for (int i = 0; i < childrens; i++) {
						MudTyres.transform.GetChild (i).GetComponent<MeshRenderer> ().enabled = false;
				}
		}

		void ShowWaterTyres ()
		{
				WaterParticle.SetActive (true);
				CarInWater = true;

				int childrens = WaterTyres.transform.childCount;
			
				for (int i = 0; i < childrens; i++) {
						// Each WaterTyres child holds its mesh in its first child, and
						// SandParticle children hold their effect the same way.
						WaterTyres.transform.GetChild (i).gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
				}

				childrens = SandParticle.transform.childCount;
			
				for (int i = 0; i < childrens; i++) {
						SandParticle.transform.GetChild (i).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			
				}
		}

		void HideWaterTyres ()
		{
				WaterParticle.SetActive (false);
				CarInWater = false;
				int childrens = WaterTyres.transform.childCount;
				
				for (int i = 0; i < childrens; i++) {
						WaterTyres.transform.GetChild (i).gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
				}
				
				childrens = SandParticle.transform.childCount;
				
				for (int i = 0; i < childrens; i++) {
						SandParticle.transform.GetChild (i).gameObject.transform.GetChild (0).gameObject.SetActive (true);
						
				}
		}

		void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag.Equals ("Player")) {
						waterSplash.transform.position = other.transform.position;
						waterSplashUI.SetActive(true);
						StartCoroutine(hideSplashUI());
						waterSplash.SetActive (true);
						StartCoroutine (hideParticle ());
						ShowWaterTyres ();
						HideMudTyres ();
				}
		}

		void OnTriggerStay (Collider other)
		{
				// If the flag was cleared while the player is still inside, for example by leaving
				// an overlapping water volume, the water state is restored on the next physics
				// step.
				if (other.gameObject.tag.Equals ("Player") && !CarInWater) {
						ShowWaterTyres ();
						HideMudTyres ();
				}
		}

		void OnTriggerExit (Collider other)
		{
				if (other.gameObject.tag.Equals ("Player")) {
						HideWaterTyres ();
						ShowMudTyres ();
				}
		}

		IEnumerator hideParticle ()
		{
				// The 3D splash hides after 1.5 s, while the UI splash hides separately after 5 s.
				yield return new WaitForSeconds (1.5F);
				waterSplash.SetActive (false);
		}

		/// <summary>
		/// Matches the water half of HideWaterTyres but leaves the sand particles alone.
		/// </summary>
		void Reset ()
		{
				WaterParticle.SetActive (false);
				CarInWater = false;
				int childrens = WaterTyres.transform.childCount;
			
				for (int i = 0; i < childrens; i++) {
						WaterTyres.transform.GetChild (i).gameObject.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
				}
		}

		IEnumerator hideSplashUI ()
		{
				yield return new WaitForSeconds (5);
				waterSplashUI.SetActive (false);
				// Alpha is set back to 1 so the next splash starts fully opaque.
				waterSplashUI.GetComponent<Image> ().color = new Color (waterSplashUI.GetComponent<Image> ().color.r, waterSplashUI.GetComponent<Image> ().color.g, waterSplashUI.GetComponent<Image> ().color.b, 1);
		}
}
