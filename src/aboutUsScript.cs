/*
 * Button handlers for the about dialogue. Each plays the click sound, then either opens an
 * external page with Application.OpenURL or shows or hides AboutUsDialogue. The "more" page
 * address is fetched from ConsoliAds.Instance at click time rather than fixed in code.
 */
using UnityEngine;

public class aboutUsScript : MonoBehaviour {
	public GameObject AboutUsDialogue;
	public void facebookButtonClicked()
	{
		SoundManager.PlayButtonSound();
		Application.OpenURL ("https://www.facebook.com/galmetra");

	}
		public void PrivacyPolicyButtonClicked ()
		{
				SoundManager.PlayButtonSound ();
				Application.OpenURL ("http://galmetra.com/privacy-policy/");
		}

	public void twitterButtonClicked()
	{
		SoundManager.PlayButtonSound();
		Application.OpenURL ("https://twitter.com/dralelix");
	}
	public void gPlusButtonClicked()
	{
		SoundManager.PlayButtonSound();
		Application.OpenURL ("https://plus.google.com/+TheDraleLixsPvtLtdChannel/posts");
	}
	public void youtubeButtonClicked()
	{
		SoundManager.PlayButtonSound();
		Application.OpenURL ("https://www.youtube.com/user/thedralelixs");
	}
	public void moreButtonClicked()
	{
		SoundManager.PlayButtonSound();

		Application.OpenURL (ConsoliAds.Instance.MoreFunURL());
	}

	public void ShowAboutUsDialogue ()
	{
		SoundManager.PlayButtonSound();

		AboutUsDialogue.SetActive (true);
	}

	public void HideAboutUsDialogue ()
	{
		SoundManager.PlayButtonSound();

		AboutUsDialogue.SetActive (false);
	}
}
