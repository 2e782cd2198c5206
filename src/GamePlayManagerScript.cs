/*
 * Runs a gameplay scene: Awake picks free mode or level mode from GameConstants, places the car,
 * shows the objective dialogue and sets the countdown length. The countdown starts only when the
 * objective is dismissed, and ticks once per second through a self-restarting coroutine. Other
 * scripts report progress through static delegates that this object subscribes to while enabled:
 * checkpoint reached, cash earned, level complete and level failed. The fail and complete handlers
 * stop the countdown, save XP and progress to PlayerPrefs, show the result dialogue and schedule
 * an ad call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GamePlayManagerScript : MonoBehaviour
{
    /// <summary>
    /// Static, so any script can raise these without a reference; only enabled instances receive
    /// them, because handlers are added in OnEnable and removed in OnDisable.
    /// </summary>
    public delegate void gamefail();
    public static gamefail GameFail;
    // Game complete
    public delegate void gamecomplete();
    public static gamecomplete GameComplete;

    public delegate void remainingcheckpoints();
    public static remainingcheckpoints CheckPoints;

    public delegate void cashearned();
    public static cashearned UpdateCash;

    public GameObject LevelCompleteDilogue;
    public GameObject LevelFailDilogue;
    public GameObject ObjectiveDilogue;
    public GameObject PauseDilogue;
    public GameObject GamePlayControls;
    public GameObject waterSplashUI;
    public Text timeText;
    public Text ObjectiveText;
    public Text EarnedCash;
    public Text checkPointCount;
    public GameObject Car;
    public GameObject LevelsObject;
    public GameObject SpawnPositionsObject;
    public GameObject FreeMode;
    private string[] objText = new string[]
    {
        "Time to rock n roll! Collect all checkpoints to reach your final destination",
        "Hey Driver! The beach is all yours. Drive through all checkpoints for victory",
        "O Yea! Time to get crazy on the beach. Move through all checkpoints to finish line"
    };
    public float[] LevelTime;
    private float currentLevelTime;
    private void OnEnable()
    {
        GameFail += gameFailHandler;
        GameComplete += gameCompleteHandler;
        UpdateCash += updateCash;
        CheckPoints += remainingCheckPoints;
        
    }
    private void OnDisable()
    {
        GameFail -= gameFailHandler;
        GameComplete -= gameCompleteHandler;
        UpdateCash -= updateCash;
        CheckPoints -= remainingCheckPoints;
    }
    /// <summary>
    /// Awake rather than Start, so the car, the dialogue and the countdown length are set before
    /// the first frame.
    /// </summary>
    private void Awake()
    {
        if (GameConstants.freeMode)
        {
            FreeModeFun();
        }
        else
        {
            LevelsModeFun();
        }
    }
    void Start()
    {
        SoundManager.PlayGP();
        Application.targetFrameRate = 100;
    }
    private void Update()
    {
        // Escape (the Android back button) acts like the Home button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Home();
        }
    }
    private void HideAllLevels()
    {
        int count = LevelsObject.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            LevelsObject.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void gameFailHandler()
    {
        // Ends the countdown, so a fail raised elsewhere isn't handled again at 00:00.
        StopAllCoroutines();
        StartCoroutine(showAd(2, 2));
        GamePlayControls.SetActive(false);
        LevelFailDilogue.SetActive(true);
        SoundManager.PlayLevelFail();
        // XP gains the cash earned so far with no bonus; earnedCash is left as is here and cleared
        // by ResetTextUI when the next scene's Awake runs.
        int prevXp = PlayerPrefs.GetInt("XP", 0);
        PlayerPrefs.SetInt("XP", GameConstants.earnedCash + prevXp);
        ConsoliPELDERIXUtills.logScreen("Level Failed Number "+GameConstants.CurrentLevelNumber);
    }
    private void gameCompleteHandler()
    {
        // Ends the countdown, so a completed level can't also fail.
        StopAllCoroutines();
        StartCoroutine(showAd(2, 2));
        // Levels played through the watch-video path never unlock anything.
        if (!GameConstants.WatchVideoToPlayLevel)
        {
            // Unlock next level
            int prevLevel = PlayerPrefs.GetInt("UnlockedLevel", 1);
            int currentLevel = GameConstants.CurrentLevelNumber + 1;
            // The stored value only rises: finishing level 3 with UnlockedLevel at 2 stores 4,
            // while replaying level 1 with 4 stored leaves it at 4.
            if (currentLevel > prevLevel)
            {
                PlayerPrefs.SetInt("UnlockedLevel", currentLevel);
            }
        }
        GamePlayControls.SetActive(false);
        LevelCompleteDilogue.SetActive(true);
        SoundManager.PlayLevelComplete();
        int prevXp = PlayerPrefs.GetInt("XP", 0);
        // Completion adds a flat 50 XP on top of the cash earned, and cash is then zeroed.
        PlayerPrefs.SetInt("XP", GameConstants.earnedCash + prevXp + 50);
        GameConstants.earnedCash = 0;
        ConsoliPELDERIXUtills.logScreen("Level completed Number " + GameConstants.CurrentLevelNumber);
    }
    public void OkObjective()
    {
        SoundManager.PlayButtonSound();
        ObjectiveDilogue.SetActive(false);
        // Delay 0 shows the full starting time at once; each later tick follows one second after
        // the previous one.
        StartCoroutine(timerFun(0));
        GamePlayControls.SetActive(true);
    }
    public void RestartGame()
    {
        Time.timeScale = 1;
        SoundManager.PlayButtonSound();
        SceneManager.LoadSceneAsync("GamePlay");
    }
    public void NextLevel()
    {
        SoundManager.PlayButtonSound();
        // Levels reached through a video return to the menu instead of advancing.
        if (GameConstants.WatchVideoToPlayLevel)
        {
            SceneManager.LoadSceneAsync("MainMenu");
        }
        else
        {
            GameConstants.CurrentLevelNumber++;
            // Wraps past the last level: with 5 level children, finishing level 5 sets 6, which
            // becomes 1.
            if (GameConstants.CurrentLevelNumber > LevelsObject.transform.childCount)
            {
                GameConstants.CurrentLevelNumber = 1;
            }
            SceneManager.LoadSceneAsync("GamePlay");
        }
    }
    public void Home()
    {
        Time.timeScale = 1;
        SoundManager.PlayButtonSound();
        StartCoroutine(showAd(0, 1));
        SceneManager.LoadSceneAsync("MainMenu");
    }
    public void PauseButton()
    {
        SoundManager.PlayButtonSound();
        GamePlayControls.SetActive(false);
        PauseDilogue.SetActive(true);
        StartCoroutine(showAd(0, 3));
        // Time.timeScale 0 also freezes the countdown, because WaitForSeconds uses scaled time.
        Time.timeScale = 0;
    }
    public void ResumeButton()
    {
        SoundManager.PlayButtonSound();
        GamePlayControls.SetActive(true);
        PauseDilogue.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Shows the time, then decrements it. For 75 it shows "01:15" (Floor(75/60)=1, 75%60=15). At 1
    /// it shows "00:01", drops to 0 and fails; otherwise it restarts itself with a one-second
    /// delay.
    /// </summary>
    IEnumerator timerFun(float delay)
    {
        yield return new WaitForSeconds(delay);
        timeText.text = Mathf.Floor(currentLevelTime / 60).ToString("00") + ":" + (currentLevelTime % 60).ToString("00");
        currentLevelTime--;
        if (currentLevelTime < 1)
        {
            gameFailHandler();
            timeText.text = 0.ToString("00") + ":" + 0.ToString("00");
        }
        else            
        StartCoroutine(timerFun(1));
       
    }
    private void updateCash()
    {
        // In free mode each pickup adds 10 and restarts a fresh 20-second countdown, which keeps
        // the run going; level mode adds 50 with no effect on time.
        if (GameConstants.freeMode)
        {
            GameConstants.earnedCash += 10;
            StopAllCoroutines();
            currentLevelTime = 20;
            StartCoroutine(timerFun(0));
        }
        else
        {
            GameConstants.earnedCash += 50;
        }
        EarnedCash.text = GameConstants.earnedCash.ToString();
    }
    private void remainingCheckPoints()
    {
        // Counts down the total that the level handler sets from its checkpoint count.
        GameConstants.totalCheckPoints--;
        checkPointCount.text = GameConstants.totalCheckPoints.ToString();
    }

    private void ResetTextUI()
    {
        GameConstants.earnedCash = 0;
        EarnedCash.text = GameConstants.earnedCash.ToString();
        checkPointCount.text = GameConstants.totalCheckPoints.ToString();
    }
    public void WiperButton(GameObject obj)
    {
        obj.SetActive(false);
        waterSplashUI.GetComponent<Animator>().enabled = true;
    }
    /// <summary>
    /// Waits for the delay, then passes the id to ConsoliPELDERIXUtills.showAd.
    /// </summary>
    IEnumerator showAd(float delay, int id)
    {
        yield return new WaitForSeconds(delay);
        ConsoliPELDERIXUtills.showAd(id);
    }
    private void FreeModeFun()
    {
        FreeMode.SetActive(true);
        LevelsObject.SetActive(false);
        ObjectiveText.text = "Collect checkpoint in 20 seconds to be in game";
        ObjectiveDilogue.SetActive(true);
        GamePlayControls.SetActive(false);
        ResetTextUI();
        // Free mode always starts with 20 seconds, the same amount that each pickup restores.
        currentLevelTime = 20;
    }
    private void LevelsModeFun()
    {
        FreeMode.SetActive(false);
        HideAllLevels();
        // Level numbers are 1-based and children are 0-based, so level 1 uses child 0 here, in
        // LevelsObject and in LevelTime; all three must be in the same order.
        Car.transform.position = SpawnPositionsObject.transform.GetChild(GameConstants.CurrentLevelNumber - 1).position;
        Car.transform.eulerAngles = SpawnPositionsObject.transform.GetChild(GameConstants.CurrentLevelNumber - 1).eulerAngles;
        // Makes Current level on
        LevelsObject.transform.GetChild(GameConstants.CurrentLevelNumber - 1).gameObject.SetActive(true);
        // The objective text is chosen at random from the three lines above.
        ObjectiveText.text = objText[Random.Range(0, objText.Length)];
        ObjectiveDilogue.SetActive(true);
        currentLevelTime = LevelTime[GameConstants.CurrentLevelNumber - 1];
        GamePlayControls.SetActive(false);
        ResetTextUI();
    }
}
