/*
 * Keeps the save's state and answers coin and per-skin ad questions from it; the state object can
 * be swapped whole, as loading a save does, and each method reads the current one.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public static SaveManager Instance;

    [Header("State")]
    public SaveState state = new SaveState();


    private void Awake()
    {
        Instance = this;
    }

    public bool IsCoinEnough(int coinCount)
    {
        return state.totalCoins >= coinCount;
    }

    public int GetTotalCoins()
    {
        return state.totalCoins;
    }

    public void RemoveCoinsToTotalCoins(int coinCount)
    {
        state.totalCoins -= coinCount;
    }

    public int GetSkinWatchAdCount(string skinUUID)
    {
        // A skin with no entry has watched 0 ads.
        return state.skinWatchAdCounts.GetValueOrDefault(skinUUID);
    }

    public void SetSkinWatchAdCount(string skinUUID, int count)
    {
        state.skinWatchAdCounts[skinUUID] = count;
    }

    // A skin whose ad was never watched has no cooldown.
    public System.DateTime GetSkinLastAdTime(string skinUUID)
    {
        // No entry gives default(DateTime), that is DateTime.MinValue.
        return state.skinLastAdTimes.GetValueOrDefault(skinUUID);
    }

    public void SetSkinLastAdTime(string skinUUID, System.DateTime time)
    {
        state.skinLastAdTimes[skinUUID] = time;
    }
}
