/*
 * A save's data as public fields; the initialisers are a fresh save's values, such as the default
 * skin selected and badge index 0 already listed, which quests don't count.
 */
using System.Collections.Generic;

[System.Serializable]
public class SaveState
{
    public int totalCoins;
    public string selectedSkinUUID = "default";
    public int defaultSkinColorId;
    public int bestLevel;
    public int totalWinsCount;
    public List<int> unlockedBadgeIndexList = new List<int> { 0 };
    public int gameOpenedDaysCount;
    public int totalWinsInClassicMode;
    public float bestFreeModePercentage;
    public Dictionary<string, int> skinWatchAdCounts = new Dictionary<string, int>();
    public Dictionary<string, System.DateTime> skinLastAdTimes = new Dictionary<string, System.DateTime>();
}
