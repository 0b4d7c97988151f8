/*
 * Decides which locked skin to unlock next and opens the unlock panel for it.
 * CheckAndShowSkinUnlocked takes the first locked skin in skinsList whose quest the saved state
 * meets; with none, a popup goes back to the previous panel and otherwise Main opens. Both unlock
 * paths clear isLocked, record whether the unlock is a popup, then open SkinUnlock and hand it the
 * skin.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    [Header("Skins")]
    public List<SkinController> skinsList = new List<SkinController>();
    public SnakeProperties[] snakeProperties;

    [Header("GameObjects")]
    public GameObject chooseColorObjects;
    public bool lastSkinUnlockIsPopup;


    private void Awake()
    {
        Instance = this;
    }

    public string GetCoinString(int coinCount)
    {
        // Thousands separators follow the current culture, e.g. 1234 gives "1,234" under English.
        return coinCount.ToString("N0");
    }

    public void UnlockSkinWithCoin(SkinController skin)
    {
        UnlockAndShowSkin(skin, true, false);
    }

    public void CheckAndShowSkinUnlocked(bool isPopup)
    {
        SkinController skin = skinsList.Find(x => x.isLocked && IsQuestDone(x));
        if (skin != null)
            UnlockAndShowSkin(skin, isPopup, true);
        else if (isPopup)
            UIManager.Instance.ReturnToPreviousPanel();
        else
            UIManager.Instance.OpenPanel(Panel.Type.Main);
    }

    // The skin's goal is the first one that SkinsPanel.ViewSkin shows progress for.
    private bool IsQuestDone(SkinController skin)
    {
        SaveState state = SaveManager.Instance.state;
        // Only the first non-zero goal counts. The badge list starts with index 0, hence the minus
        // one: [0,5] is one claimed badge.
        return skin.bestLevel > 0 ? state.bestLevel >= skin.bestLevel
            : skin.totalWinsCount > 0 ? state.totalWinsCount >= skin.totalWinsCount
            : skin.claimBadgeCount > 0 ? state.unlockedBadgeIndexList.Count - 1 >= skin.claimBadgeCount
            : skin.gameOpenedDaysCount > 0 ? state.gameOpenedDaysCount >= skin.gameOpenedDaysCount
            : skin.totalWinsInClassicMode > 0 ? state.totalWinsInClassicMode >= skin.totalWinsInClassicMode
            : skin.soloModePercentage > 0 && state.bestFreeModePercentage >= skin.soloModePercentage;
    }

    private void UnlockAndShowSkin(SkinController skin, bool isPopup, bool showQuestText)
    {
        skin.isLocked = false;
        lastSkinUnlockIsPopup = isPopup;
        UIManager.Instance.OpenPanel(Panel.Type.SkinUnlock);
        UIManager.Instance.skinUnlockPanel.SetSkin(skin, showQuestText);
    }
}
