/*
 * Walks the menus from a fresh start and checks what each button shows, hides, stores or prints.
 * The checks cover panel switching, level locks, the car carousel with buying and selecting, video
 * rewards, paid and unpaid purchases, how often the rate dialog appears, and the about-us links.
 * Output is judged through the console text that Play captures, to which the stubs write opened
 * URLs and log lines. Tests that depend on stored values set them and then restart the game so it
 * starts with them.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MenuLeadsToModesAndLevelsAndBackWithSettingsAndExitAd()
    {
        // Each menu button is expected to show its own panel and hide the one it came from; the
        // Back buttons reverse this.
        Host.Click("Play");
        Assert.True(Shown("ModeSelection"));
        Assert.False(Shown("MainMenu"));
        Host.Click("LevelMode");
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("ModeSelection"));
        Clicks("BackToModes", "BackToMenu");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("LevelSelection"));
        Host.Click("SettingsButton");
        Assert.True(Shown("Settings"));
        Host.Click("CloseSettings");
        Assert.False(Shown("Settings"));
        // Escape at the main menu is expected to log an exit ad line to the captured console.
        Host.Key("Escape");
        Assert.Contains("ad: exit ad", Printed);
    }

    [Fact]
    public void LevelsAboveTheUnlockedOneStayLockedAndRefuseClicks()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 2);
        // With UnlockedLevel 2, Level2 is clickable, Level3 keeps its lock, and clicking it does
        // not reach car selection.
        Host.Start();
        Clicks("Play", "LevelMode");
        Assert.True(Interactable("Level2"));
        Assert.False(Shown("Level2Lock"));
        Assert.False(Interactable("Level3"));
        Assert.True(Shown("Level3Lock"));
        Host.Click("Level3");
        Assert.False(Shown("CarSelection"));
    }

    [Fact]
    public void LevelCardLeadsThroughCarSelectionToThatLevel()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 2);
        Host.Start();
        ToLevel(2);
        Assert.True(Shown("Level2"));
        Assert.False(Shown("Level1"));
        Assert.False(Shown("FreeMode"));
    }

    [Fact]
    public void ChallengeModeLeadsThroughCarSelectionToFreeMode()
    {
        Clicks("Play", "ChallengeMode");
        Assert.True(Shown("CarSelection"));
        // Challenge mode also passes through car selection, which hides OtherCanvas; Select then
        // loads FreeMode, not the Levels.
        Assert.False(Shown("OtherCanvas"));
        Host.Click("Select");
        Host.Wait(0.1f);
        Assert.True(Shown("FreeMode"));
        Assert.False(Shown("Levels"));
    }

    [Fact]
    public void CarSelectionMovesRefusesWhileMovingBuysAndSelects()
    {
        PlayerPrefs.SetInt("XP", 500);
        // Two Rights are clicked back to back, then one second lets the slide finish; the row is
        // expected at -10, where a further Right and Left also return it.
        Clicks("Garage", "Right", "Right");
        Host.Wait(1);
        Assert.Equal(-10, Find("Cars").transform.position.x);
        Clicks("Right");
        Host.Wait(1);
        Clicks("Left");
        Host.Wait(1);
        Assert.Equal(-10, Find("Cars").transform.position.x);
        Assert.False(Shown("Select"));
        // The car shown there is locked; the text, double space included, must match exactly, and
        // Buy with only 500 coins changes nothing.
        Assert.Equal("Use  1,000coins to unlock this Car", TextOf("CostText"));
        Host.Click("Buy");
        Assert.Equal(500, PlayerPrefs.GetInt("XP"));
        Assert.False(Shown("Select"));
        // With 1500 coins, Buy takes 1,000 and leaves 500 while marking Bus2 owned; Select then
        // stores 2 under both SelectedCarNum and Selected Bus.
        PlayerPrefs.SetInt("XP", 1500);
        Host.Click("Buy");
        Assert.Equal(500, PlayerPrefs.GetInt("XP"));
        Assert.Equal(1, PlayerPrefs.GetInt("Bus2"));
        Host.Click("Select");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCarNum"));
        Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));
    }

    [Fact]
    public void AfterARestartOnlyTheLastCarHidesTheRightArrow()
    {
        // Selected Bus is set before each start: with car 3 the Right arrow still shows, and only
        // with car 4 is it hidden.
        PlayerPrefs.SetInt("Selected Bus", 3);
        Host.Start();
        Host.Click("Garage");
        Assert.True(Find("Right").GetComponent<Image>().enabled);
        PlayerPrefs.SetInt("Selected Bus", 4);
        Host.Start();
        Host.Click("Garage");
        Assert.False(Find("Right").GetComponent<Image>().enabled);
    }

    [Fact]
    public void VideosGiveCoinsOrOpenALockedLevelEvenAfterChallengeMode()
    {
        // One coin video adds 300 to the XP of 0 left by DeleteAll, and XPText shows it.
        Clicks("Garage", "WatchVideo");
        Assert.Equal(300, PlayerPrefs.GetInt("XP"));
        Assert.Equal("300", TextOf("XPText"));
        // A visit to challenge mode and back must not leave free mode set, so Level3Video loads
        // Level3 and not FreeMode.
        Clicks("BackFromCars", "Play", "ChallengeMode", "BackFromCars", "Play", "LevelMode", "Level3Video");
        Host.Wait(0.1f);
        Assert.True(Shown("Level3"));
        Assert.False(Shown("FreeMode"));
    }

    [Fact]
    public void UnpaidPurchasesChangeNothing()
    {
        // Without payment, none of the three purchases takes effect: Level2 stays locked and Bus4
        // unowned.
        Clicks("RemoveAds", "Play", "LevelMode", "UnlockAllLevels");
        Assert.False(Interactable("Level2"));
        Clicks("BackToModes", "BackToMenu", "Garage", "UnlockAllCars");
        Assert.Equal(0, PlayerPrefs.GetInt("Bus4"));
        Host.Start();
        Assert.DoesNotContain("ads removed", Printed);
        // The game starts twice in this test, and two banner ad lines are expected, with no line
        // saying ads were removed.
        Assert.Equal(2, Regex.Matches(Printed, "ad: banner").Count);
    }

    [Fact]
    public void PaidPurchasesStopAdsAndUnlockEveryLevelAndCar()
    {
        PELDERIXInAppPurchases.paid = true;
        Clicks("RemoveAds", "Play", "LevelMode", "UnlockAllLevels");
        Assert.True(Interactable("Level2") && Interactable("Level3"));
        Clicks("BackToModes", "BackToMenu", "Garage", "UnlockAllCars");
        Assert.All(Enumerable.Range(1, 4), car => Assert.Equal(1, PlayerPrefs.GetInt("Bus" + car)));
        Host.Start();
        // Once paid, only one line ending in the banner text is expected across both starts;
        // Multiline makes $ match at each line end.
        Assert.Single(Regex.Matches(Printed, "ad: banner$", RegexOptions.Multiline));
    }

    [Theory]
    [InlineData("RateNow")]
    [InlineData("Never")]
    public void RateDialogShowsEveryThirdLoadUntilRatedOrRefused(string answer)
    {
        // The constructor's start is the first load and shows no dialog. It appears on the second
        // and fifth loads, every third one.
        Assert.False(Shown("RateDialogue"));
        Host.Start();
        Assert.True(Shown("RateDialogue"));
        Host.Click("Later");
        Assert.False(Shown("RateDialogue"));
        Host.Start();
        Host.Start();
        Assert.False(Shown("RateDialogue"));
        Host.Start();
        Assert.True(Shown("RateDialogue"));
        // Only RateNow opens the store page. After either answer the dialog stays away for the
        // next three loads, including the eighth, when it would be due, and RateButton is hidden.
        Host.Click(answer);
        Assert.Equal(answer == "RateNow", Printed.Contains("open https://store.example/game"));
        for (int i = 0; i < 3; i++)
        {
            Host.Start();
            Assert.False(Shown("RateDialogue"));
        }
        Assert.False(Shown("RateButton"));
    }

    [Fact]
    public void AboutUsLinksOpenTheirPages()
    {
        // Six of the clicked buttons open pages, each printed by the stub's OpenURL as a line
        // starting with "open http"; More opens the developer page, and CloseAbout hides the
        // dialog.
        Clicks("AboutButton", "Facebook", "PrivacyPolicy", "Twitter", "GooglePlus", "YouTube", "More", "CloseAbout");
        Assert.Equal(6, Regex.Matches(Printed, "^open http", RegexOptions.Multiline).Count);
        Assert.Contains("open https://store.example/developer", Printed);
        Assert.False(Shown("AboutUsDialogue"));
    }
}
