/*
 * Activates the bus model saved under "Selected Bus" (default 1) and hides the parts that do not
 * fit it. Buses 1 and 3 disable the ColliderType2 objects, while bus 2 hides the ExtraWheels
 * meshes and disables ColliderType1. Any other number activates no model.
 */
using UnityEngine;

public class SelectedBus : MonoBehaviour
{

		public GameObject Bus1, Bus2, Bus3;
		public GameObject[] ExtraWheels, ColliderType1, ColliderType2;

		void Start ()
		{
				SetSelectedBus ();
		}

		void Update ()
		{
		
		}

		void HideExtraWheels ()
		{
		
				foreach (GameObject item in ExtraWheels) {
						// Only the renderer is turned off, so the wheel objects stay active.
						item.GetComponent<MeshRenderer> ().enabled = false;
				}
		}

		void hideColliderType1 ()
		{
		
				foreach (GameObject item in ColliderType1) {
						item.SetActive (false);
				}
		}

		void hideColliderType2 ()
		{
		
				foreach (GameObject item in ColliderType2) {
						item.SetActive (false);
				}
		}

		void SetSelectedBus ()
		{
		
				int SelectedBusNum = PlayerPrefs.GetInt ("Selected Bus", 1);
				if (SelectedBusNum == 1) {
						Bus1.SetActive (true);
						hideColliderType2 ();
						return;
				}

				if (SelectedBusNum == 2) {
						Bus2.SetActive (true);
						HideExtraWheels ();
						hideColliderType1 ();
						return;
				}
				if (SelectedBusNum == 3) {
						Bus3.SetActive (true);
						hideColliderType2 ();
						return;
				}
		}
}
