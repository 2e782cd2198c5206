/*
 * Drives the main-menu scene: it switches between the main menu, mode selection, level selection
 * and car selection panels, locks level buttons from saved progress, and handles in-app purchases
 * and rewarded videos. Each choice is written to shared GameConstants fields (free mode, level
 * number, video flags) before the next screen or video starts. OnWatchVideoCompleted later reads
 * those flags to either grant coins or load GamePlay. Awake restores the default panel layout and
 * the lock state each time the scene loads, and level progress is kept in the "UnlockedLevel"
 * PlayerPrefs key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
                
public  class MenuManagerScript : MonoBehaviour,IGSSInAppPurchases
{
		public 	GameObject MainMenu, Loading, ModeSelection, LevelSelection, LevelObjects, CarSelection, OtherCanvas, consoliPrefab;

		/// <summary>
		/// Paired with OnDisable so the reward callback only reaches this menu while it is enabled.
		/// </summary>
		void OnEnable ()
		{
				ConsoliAds.onRewardedVideoAdShownEvent += OnWatchVideoCompleted;
		}

		void OnDisable ()
		{
				ConsoliAds.onRewardedVideoAdShownEvent -= OnWatchVideoCompleted;

		}

		void Awake ()
		{
				// Restores normal time so the menu's animations and timers run at full speed, even
				// if an earlier scene changed the time scale.
				Time.timeScale = 1;
				resetAll ();
				CheckUnlockLevels ();
				consoliPrefab.SetActive (true);



		}

		public void HideSettingsDialogue (GameObject Obj)
		{
				SoundManager.PlayButtonSound ();
				Obj.SetActive (false);
		}

		void Start ()
		{
				ConsoliPELDERIXUtills.showBanner ();
		}

		void Update ()
		{

				// Escape is also what the Android back button sends, so pressing back on the menu
				// shows the exit ad.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						ConsoliPELDERIXUtills.showExitAd ();
				}

		}

		public void ShowSettingsDialogue (GameObject Obj)
		{
		
				Obj.SetActive (true);
				SoundManager.PlayButtonSound ();
		}

		public void MainMenuFun ()
		{
				SoundManager.PlayButtonSound ();
				MainMenu.SetActive (true);
				ModeSelection.SetActive (false);
				LevelSelection.SetActive (false);

		}

		public void LevelSelectFun ()
		{
				SoundManager.PlayButtonSound ();
				MainMenu.SetActive (false);
				ModeSelection.SetActive (false);
				LevelSelection.SetActive (true);
		}

		public void LevelCard (int num)
		{
				GameConstants.freeMode = false;
				GameConstants.WatchVideoToPlayLevel = false;
				// The level number and mode flags stay in GameConstants for the car-selection
				// screen and the scene it loads.
				GameConstants.CurrentLevelNumber = num;
				CarSelectionButtonClicked ();
				SoundManager.PlayButtonSound ();

		}

		public void WatchVideoToPlay (int Num)
		{
				GameConstants.WatchVideoToGetCoins = false;
				SoundManager.PlayButtonSound ();
				GameConstants.freeMode = false;
				// Set before the video starts so OnWatchVideoCompleted takes the load-level
				// branch; WatchVideoToGetCoins is cleared above for the same reason.
				GameConstants.WatchVideoToPlayLevel = true;
				GameConstants.CurrentLevelNumber = Num;
				ConsoliPELDERIXUtills.showRewardedVideo ();
				ConsoliPELDERIXUtills.logScreen ("wacthed video to play level ");
				

		}

		/// <summary>
		/// Child i of LevelObjects is the button for a level, and child 0 is never touched here, so
		/// it keeps whatever state the scene gives it. Every other button is first locked. Then
		/// children 1 up to unlockedLevel − 1 are made interactable, with their first two child
		/// objects hidden. Example: UnlockedLevel 3 with 10 children unlocks children 1 and 2 and
		/// leaves 3 to 9 locked, while the default of 1 unlocks none.
		/// </summary>
		void CheckUnlockLevels ()
		{
				int unlockedLevel = PlayerPrefs.GetInt ("UnlockedLevel", 1);
				int childrens = LevelObjects.transform.childCount;

				//firsty lock all level
				for (int i = 1; i < childrens; i++) {
						
						LevelObjects.transform.GetChild (i).gameObject.GetComponent<Button> ().interactable = false;
			
				}


				//set unlock all levels
				if (unlockedLevel > childrens) {
						unlockedLevel = childrens;
			
				}

				for (int i = 1; i < unlockedLevel; i++) {
						LevelObjects.transform.GetChild (i).gameObject.GetComponent<Button> ().interactable = true;
						LevelObjects.transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
						LevelObjects.transform.GetChild (i).GetChild (1).gameObject.SetActive (false);
				}


		}

		public void CarSelectionButtonClicked ()
		{
		
				OtherCanvas.SetActive (false);
				CarSelection.SetActive (true);
				SoundManager.PlayButtonSound ();

		}

		public void BackFromCarSelection ()
		{
				SoundManager.PlayButtonSound ();
				OtherCanvas.SetActive (true);
				CarSelection.SetActive (false);
				MainMenuFun ();

		}

		void resetAll ()
		{
				OtherCanvas.SetActive (true);
				CarSelection.SetActive (false);
				ModeSelection.SetActive (false);
				MainMenu.SetActive (true);
				LevelSelection.SetActive (false);
		}

		public void PurchaseSuccessful (string sku)
		{

		
		
				// Only the two SKUs sold from this menu are handled; any other id is ignored.
				if (sku.Equals ("com.elritro.watersurfer.beach.car.driving.removeads")) {
						ConsoliPELDERIXUtills.removeAds ();
						ConsoliPELDERIXUtills.hideBanner ();
						ConsoliPELDERIXUtills.logScreen ("ads removed by purchasing ");
				}


				if (sku.Equals ("com.elritro.watersurfer.beach.car.driving.unlockalllevels")) {
						
						PlayerPrefs.SetInt ("UnlockedLevel", 15);
						// Re-run so the level buttons unlock at once without reloading the scene.
						CheckUnlockLevels ();
						ConsoliPELDERIXUtills.logScreen ("Level unlocked by purchasing");
				}

		}

		public void PurchaseCanceled (string sku)
		{
				
		}

		public void removeAds ()
		{
				SoundManager.PlayButtonSound ();
				purchaseItem ("com.elritro.watersurfer.beach.car.driving.removeads");
		}

		public void unlockAllLevels ()
		{
				SoundManager.PlayButtonSound ();
				purchaseItem ("com.elritro.watersurfer.beach.car.driving.unlockalllevels");
		}

		void purchaseItem (string id)
		{
				
				// Passes this component as the IGSSInAppPurchases receiver for the purchase.
				PELDERIXInAppPurchases.PurchaseItem (id, this);
		}

		/// <summary>
		/// Handles the rewarded-video-shown event. If watchVideoToGetCoins set the coin flag, the
		/// reward goes to the static TaxiSelectionScript.AddCoins delegate, which adds 300 XP on
		/// the car-selection screen. Otherwise the video was for a level whose number
		/// WatchVideoToPlay already stored, so GamePlay is loaded behind the loading panel.
		/// </summary>
		void OnWatchVideoCompleted ()
		{
				if (GameConstants.WatchVideoToGetCoins) {
						TaxiSelectionScript.AddCoins ();
				} else {

						Loading.SetActive(true);
						SceneManager.LoadSceneAsync("GamePlay");
				}
		}

		public void watchVideoToGetCoins ()
		{
				// Setting this flag and clearing WatchVideoToPlayLevel before the video decides
				// which branch OnWatchVideoCompleted takes.
				GameConstants.WatchVideoToGetCoins = true;
				SoundManager.PlayButtonSound ();
				GameConstants.WatchVideoToPlayLevel = false;
				ConsoliPELDERIXUtills.showRewardedVideo ();
		}

		public void ModeSelectionFun ()
		{
				SoundManager.PlayButtonSound ();
				MainMenu.SetActive (false);
				ModeSelection.SetActive (true);
				LevelSelection.SetActive (false);

		}

		public void ChallengeModeClicked ()
		{
				// Free mode is the case RingHandler checks to respawn rings instead of counting
				// checkpoints; no level number is set here.
				GameConstants.freeMode = true;
				GameConstants.WatchVideoToPlayLevel = false;
				CarSelectionButtonClicked ();
		}
		
}
