/*
 * Shows the rate dialogue on every third start until the player rates or declines. RateCount
 * starts at 1 and is raised before the check, so the dialogue opens when the count reaches 3, 6, 9
 * and so on, which is the second, fifth and eighth start. Once Rated is 1, set by RateNow or
 * Never, the rate button is hidden and counting stops.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour
{
		public GameObject RateDialogue, RateButton;

		void Start ()
		{
				int rated = PlayerPrefs.GetInt ("Rated", 0);
				if (rated == 1) {
						RateButton.SetActive (false);
						return;
				} else {
						RateDialogue.SetActive (false);
						int RateCount = PlayerPrefs.GetInt ("RateCount", 1);
						RateCount++;
						if (RateCount % 3 == 0) {
								RateDialogue.SetActive (true);
						}
						PlayerPrefs.SetInt ("RateCount", RateCount);
				}

		}

		public void RateNow ()
		{
				SoundManager.PlayButtonSound ();
				PlayerPrefs.SetInt ("Rated", 1);
				ConsoliPELDERIXUtills.logScreen ("Application rated ");

				// The rating page address comes from ConsoliAds.Instance at click time.
				Application.OpenURL(ConsoliAds.Instance.RateUsURL());

				RateDialogue.SetActive (false);

		}

		public void Later ()
		{
				SoundManager.PlayButtonSound ();
				RateDialogue.SetActive (false);
		}

		public void Never ()
		{
				SoundManager.PlayButtonSound ();
				PlayerPrefs.SetInt ("Rated", 1);
				RateDialogue.SetActive (false);
		}

		public void HideDialogue ()
		{
				SoundManager.PlayButtonSound ();

				RateDialogue.SetActive (false);
		}

		public void ShowDialogue ()
		{
				RateDialogue.SetActive (true);
		}
	
}
