using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, as a new run of the example does, and plays it through the
// host's commands.
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GameConstants.CurrentLevelNumber = 1;
        GameConstants.earnedCash = 0;
        GameConstants.totalCheckPoints = 0;
        GameConstants.WatchVideoToPlayLevel = false;
        GameConstants.WatchVideoToGetCoins = false;
        GameConstants.freeMode = false;
        ConsoliPELDERIXUtills.adsRemoved = false;
        PELDERIXInAppPurchases.paid = false;
        Console.SetOut(output);
        Host.Start();
    }

    protected string Printed => output.ToString();

    protected static GameObject Find(string name) => Host.Find(name);

    protected static bool Shown(string name) => Host.Find(name).activeInHierarchy;

    protected static string TextOf(string name) => Host.Find(name).GetComponent<Text>().text;

    protected static bool Interactable(string name) => Host.Find(name).GetComponent<Button>().interactable;

    protected static void Clicks(params string[] names)
    {
        foreach (string name in names)
        {
            Host.Click(name);
        }
    }

    // From the menu to a level's objective dialog, as a player gets there.
    protected static void ToLevel(int level)
    {
        Clicks("Play", "LevelMode", "Level" + level, "Select");
        Host.Wait(0.1f);
    }

    protected static void CompleteLevel(int level)
    {
        for (int i = 1; i <= 3; i++)
        {
            Host.Enter("L" + level + "CP" + i);
        }
    }
}
