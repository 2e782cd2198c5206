/*
 * Static values that persist across scene loads: current level, earned cash, remaining checkpoints
 * and mode flags.
 */
using UnityEngine;

public class GameConstants
{
    public static int CurrentLevelNumber = 1;
    public static int earnedCash = 0;
    public static int totalCheckPoints = 0;
    public static bool WatchVideoToPlayLevel = false;
    public static bool WatchVideoToGetCoins = false;
    public static bool freeMode = false;
}
