using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Car selection carousel. selectedBusNum runs from 1 to 4, and each step moves the row by 10 units
/// on X.
/// </summary>
public class TaxiSelectionScript : MonoBehaviour,IGSSInAppPurchases
{
		public GameObject buses, rightButton, leftButton, loading, unlockAllButton, lockedImg;
		public Text XPText, costText;
		/// <summary>
		/// Indexed by selectedBusNum-1, so it needs at least four entries.
		/// </summary>
		public int[] cost;

		#region VideoAdListner

		public delegate void addcoins ();

		public  static addcoins AddCoins;

		void OnEnable ()
		{
				// Rewarded coin videos call AddCoins, and this handler is on it only while this
				// screen is enabled.
				AddCoins += VideoButtonClicked;

		}

		void OnDisable ()
		{
				AddCoins -= VideoButtonClicked;
		}

		public GameObject VideoButton;

		#endregion

		//to make check that is the class not moving
		bool isMovingBus;
		//to keep the selected bus num
		int selectedBusNum;
		//to keep select button ref
		public GameObject SelectButton;

		void Awake ()
		{
				//to make bus 1 default
				PlayerPrefs.SetInt ("Bus1", 1);
				// Each end of the range hides the arrow that would step past it.
				selectedBusNum = PlayerPrefs.GetInt ("Selected Bus", 1);
				if (selectedBusNum == 4) {
						rightButton.GetComponent<Image> ().enabled = false;
				} else if (selectedBusNum == 1) {
						leftButton.GetComponent<Image> ().enabled = false;
				}

				// The unlock-all button and lock image are hidden once Bus2 and Bus3 are both
				// unlocked.
				if (PlayerPrefs.GetInt ("Bus3", 0) == 1 && PlayerPrefs.GetInt ("Bus2", 0) == 1) {
						unlockAllButton.SetActive (false);
						lockedImg.SetActive (false);
				}

		}
		//to show xp text and also show the selected bus
		void Start ()
		{
				//showing xp text

				int xp = PlayerPrefs.GetInt ("XP", 0);
				XPText.text = xp.ToString ("n0");

		
				//calling it to show the selected class
				ShowSelectedBus ();


		}

		/// <summary>
		/// Each watched video adds 300 XP. A missing key counts as 0.
		/// </summary>
		void VideoButtonClicked ()
		{
		
				//each watched video gives 300 coins
				PlayerPrefs.SetInt ("XP", PlayerPrefs.GetInt ("XP") + 300);
				XPText.text = PlayerPrefs.GetInt ("XP", 0).ToString ("n0");
		}
		//show selected classes
		void ShowSelectedBus ()
		{
				//selected class will show using the num mentioned in the player prefs
				iTween.MoveBy (buses, iTween.Hash ("x", -10 * (selectedBusNum - 1), "time", 1, "oncomplete", "updateBusMovingFlag", "oncompletetarget", gameObject));
				// Moves the row to the saved car at once, e.g. car 3 gives x = -20.
				CheckForUnlock ();
		}
		//Left Nav button clicked
		public void LeftNavButton_OnClick ()
		{
				SoundManager.PlayButtonSound ();
				// Clicks are ignored while a 1 s move runs, so the row position stays in step with
				// selectedBusNum.
				if (isMovingBus) {
						return;
				}
				isMovingBus = true;
				// iTween calls updateBusMovingFlag by name when the move ends, so renaming that
				// method leaves the flag stuck on.
				iTween.MoveBy (buses, iTween.Hash ("x", 10, "time", 1, "oncomplete", "updateBusMovingFlag", "oncompletetarget", gameObject));
				selectedBusNum--;
				//deciding if we want to move to this class or not
				if (selectedBusNum == 1) {
						leftButton.GetComponent<Image> ().enabled = false;
				}
				if (selectedBusNum == 2 || selectedBusNum == 3) {
						rightButton.GetComponent<Image> ().enabled = true;
				}
				CheckForUnlock ();
		}
		//right Nav button clicked
		public void RightNavButton_OnClick ()
		{
				SoundManager.PlayButtonSound ();
				if (isMovingBus) {
						return;
				}
				isMovingBus = true;
				iTween.MoveBy (buses, iTween.Hash ("x", -10, "time", 1, "oncomplete", "updateBusMovingFlag", "oncompletetarget", gameObject));
				selectedBusNum++;
				//deciding if we want to move to this class or not

				if (selectedBusNum == 4) {
						rightButton.GetComponent<Image> ().enabled = false;
				}
				if (selectedBusNum == 2 || selectedBusNum == 3) {
						leftButton.GetComponent<Image> ().enabled = true;
				}
				CheckForUnlock ();
		}

		public void UnlockAllBusClick ()
		{
				SoundManager.PlayButtonSound ();
				handlerIAPItem ("com.elritro.watersurfer.beach.car.driving.unlockallcars");
				
		}

		void updateBusMovingFlag ()
		{
				isMovingBus = false;
	
		}

		//if the taxi is unlock allow user to select it , otherwise give him option to unlock it in xp
		void CheckForUnlock ()
		{
				// Unlock state is stored under "Bus1" to "Bus4", and 0 or a missing key means
				// locked.
				if (PlayerPrefs.GetInt ("Bus" + selectedBusNum, 0) == 0) {
						//taxi is locked
						lockedImg.SetActive (true);
						SelectButton.SetActive (false);
						costText.text = "Use  " + cost [selectedBusNum - 1].ToString ("n0") + "coins to unlock this Car";
				} else {
						//selected taxi class is unlocked

						lockedImg.SetActive (false);
						SelectButton.SetActive (true);
						costText.text = string.Empty;
						// Scrolling to an unlocked car already saves it as the selection.
						PlayerPrefs.SetInt ("Selected Bus", selectedBusNum);
				}
		}

		//if user want to unlock the selected taxi
		public void BuyButtonClicked ()
		{
				//if user pressed buy button while he don't have enough xp nothing happens
				SoundManager.PlayButtonSound ();
				int xp = PlayerPrefs.GetInt ("XP", 0);
				// When XP is short, only the click sound plays and nothing changes.
				if (xp >= cost [selectedBusNum - 1]) {
						//user have enough xp 
						//minus int from xp
						xp = xp - cost [selectedBusNum - 1];
						//save the new amount for xp in the player prefs
						PlayerPrefs.SetInt ("XP", xp);
						//showing new amount of xp
						XPText.text = xp.ToString ();
						lockedImg.SetActive (false);
						SelectButton.SetActive (true);
						//bus is unlocked
						PlayerPrefs.SetInt ("Bus" + selectedBusNum, 1);
				
				}
		}

		public void PurchaseSuccessful (string Id)
		{
				if (Id.Equals ("com.elritro.watersurfer.beach.car.driving.unlockallcars")) {
						// Unlocks Bus1 up to BusN, where N is the number of children under buses.
						for (int i = 1; i <= buses.transform.childCount; i++) {
								PlayerPrefs.SetInt ("Bus" + i, 1);
						}
						lockedImg.SetActive (false);
						PlayerPrefs.SetInt ("Selected Bus", selectedBusNum);
						ConsoliPELDERIXUtills.logScreen ("all cars purchased by user");
				}

		}


		public void handlerIAPItem (string id)
		{

				PELDERIXInAppPurchases.PurchaseItem (id, this);
		}

		public void SelectButtonClicked ()
		{
				// Both keys are written because SelectedCar reads SelectedCarNum and SelectedBus
				// reads "Selected Bus".
				PlayerPrefs.SetInt ("SelectedCarNum", selectedBusNum);
				PlayerPrefs.SetInt ("Selected Bus", selectedBusNum);
				SoundManager.PlayButtonSound ();
				loading.SetActive (true);

				SceneManager.LoadSceneAsync ("GamePlay");
		}

		public void PurchaseCanceled (string sku)
		{
		}
}
