/*
 * Drives the start's scene without Unity and checks the screen text while browsing and unlocking
 * skins. Play loads a fresh scene from a JSON save, or null for a new one, runs commands and
 * returns the screen; Frames then advances the player loop in exact 0.02 s steps, so timings can
 * be pinned to a frame, unlike the wait command, which uses real time. Tests rely on Load
 * replacing the managers' Instance statics.
 */
using UnityEngine;
using Xunit;

public class SkinsTests
{
    private static SkinUnlockPanel Unlock => UIManager.Instance.skinUnlockPanel;

    // Plays the commands on the start's scene, loaded with the save.
    private static string Play(string save, params string[] commands)
    {
        Scene.Load(save);
        foreach (string command in commands)
            Scene.Run(command);
        return Scene.Screen();
    }

    private static void Frames(float seconds)
    {
        // The 0.001 margin absorbs float drift in the running sum, so Frames(0.3f) runs exactly 15
        // frames.
        for (float time = 0.02f; time <= seconds + 0.001f; time += 0.02f)
            PlayerLoop.RunFrame(0.02f);
    }

    [Fact]
    public void OpeningSkinsViewsTheSavedSkin()
    {
        // level is skin 7, so the scroll snap is on screen 7 with red 7/12 ≈ 0.58; colour id 2
        // makes the default skin share snakeProperties[2] itself.
        string screen = Play("""{"selectedSkinUUID":"level","totalCoins":1234,"defaultSkinColorId":2}""");
        Assert.StartsWith("[Skins]\n  scrollSnap: screen 7\n", screen);
        Assert.EndsWith("coinText: 1,234\n  lastViewedSkin: level RGBA(0.58, 0.50, 0.50, 1.00) selected\n", screen);
        Assert.Equal(GameManager.Instance.snakeProperties[2].color, UIManager.Instance.skinsPanel.changeColor.changeColorImage.color);
        Assert.Same(GameManager.Instance.snakeProperties[2], GameManager.Instance.skinsList[0].properties);
    }

    [Theory]
    [InlineData(0, "changeColorPanel")]
    [InlineData(1, "selectButton")]
    [InlineData(2, "facebookButton")]
    [InlineData(3, "twitterButton")]
    [InlineData(4, "instagramButton")]
    [InlineData(5, "youtubeButton")]
    [InlineData(6, "watchAdButton")]
    [InlineData(7, "最佳:  4\n")]
    [InlineData(8, "25/20\n")]
    [InlineData(9, "1/3\n")]
    [InlineData(10, "2/7\n")]
    [InlineData(11, "3/15\n")]
    [InlineData(12, "最佳:  %42.5\n")]
    [InlineData(13, "lastViewedSkin: default")]
    public void BrowsingShowsHowEachSkinIsUnlocked(int skin, string shown)
    {
        // This save gives 25 of 20 wins, badges [0,5] as 1 of 3, 2 of 7 days and 3 of 15 classic
        // wins; index 13 is past the last skin.
        Assert.Contains(shown, Play("""{"bestLevel":4,"totalWinsCount":25,"unlockedBadgeIndexList":[0,5],"gameOpenedDaysCount":2,"totalWinsInClassicMode":3,"bestFreeModePercentage":42.5,"skinWatchAdCounts":{"video":2}}""", "call ViewSkin " + skin));
    }

    [Theory]
    [InlineData("click exitButton")]
    [InlineData("click closePanelButton")]
    public void LeavingGoesBackToThePanelBefore(string command)
    {
        // Load opened Skins over Main, so both ways out return to Main.
        Assert.StartsWith("[Main]", Play(null, command));
    }

    [Fact]
    public void CoinsUnlockTheSkinAfterTheVideo()
    {
        // 500 coins meet level's price, but a closed video leaves it locked and the coins kept;
        // only playCompleted unlocks it and takes all 500.
        Assert.EndsWith("coinText: 500\n  lastViewedSkin: level RGBA(0.58, 0.50, 0.50, 1.00)\n", Play("""{"totalCoins":500}""", "call ViewSkin 7", "click unlockWithCoinButton", "call VedioReward closed"));
        Scene.Run("call VedioReward playCompleted");
        Assert.False(GameManager.Instance.skinsList[7].isLocked);
        Assert.Equal(0, SaveManager.Instance.GetTotalCoins());
    }

    [Theory]
    [InlineData("click unlockWithCoinButton", "notEnoughCoinsImage")]
    [InlineData("call ShowFailedToLoad", "failedToLoadImage")]
    public void MessageFadesInStaysAndFadesOut(string command, string image)
    {
        image += ": RGBA(1.00, 1.00, 1.00, ";
        // 499 is one short of level's 500. The message reaches full alpha in 0.3 s, is still full
        // 1.5 s later, and is hidden 0.4 s after that.
        Assert.Contains(image + "0.00)", Play("""{"totalCoins":499}""", "call ViewSkin 7", command));
        Frames(0.3f);
        Assert.Contains(image + "1.00)", Scene.Screen());
        Frames(1.5f);
        Assert.Contains(image + "1.00)", Scene.Screen());
        Frames(0.4f);
        Assert.DoesNotContain(image, Scene.Screen());
    }

    [Fact]
    public void WatchedAdStartsTheCooldownAndWatchAdComesBackAfterIt()
    {
        Assert.StartsWith("[Main]", Play(null, "call ViewSkin 6", "call WatchAd_Handler"));
        Scene.Run("open Skins");
        Scene.Run("call ViewSkin 6");
        Assert.Contains("1/3\n  cooldownText: 00 : 59 : 5", Scene.Screen());
        // Backdating the last ad to an hour ago less 0.2 s ends the cooldown within the 0.3 s
        // wait.
        SaveManager.Instance.SetSkinLastAdTime("video", System.DateTime.Now.AddHours(-1).AddSeconds(0.2));
        Scene.Run("wait 0.3");
        Assert.Contains("watchAdButton", Scene.Screen());
        GameManager.Instance.skinsList[6].isLocked = false;
        Scene.Run("call ViewSkin 6");
        Frames(0.02f);
        Assert.DoesNotContain("watchAd", Scene.Screen());
    }

    [Fact]
    public void UnlockPanelPopsInThenOkAndTickCome()
    {
        string screen = Play("""{"totalCoins":500}""", "call ViewSkin 7", "call VedioReward playCompleted");
        Assert.StartsWith("[SkinUnlock]\n  backgroundImage: RGBA(1.00, 1.00, 1.00, 1.00) level\n  okButton (can't be pressed)\n  particleImage\n  bannerImage\n", screen);
        Assert.EndsWith("Star particles\n  preview snake: RGBA(0.58, 0.50, 0.50, 1.00)\n", screen);
        // Summing frames: ok becomes pressable between 0.38 and 0.42 s, the tick appears between
        // 0.70 and 0.94 s, and the banner shine turns -5 degrees a second.
        Frames(0.38f);
        Assert.False(Unlock.okButton.interactable);
        Frames(0.04f);
        Assert.True(Unlock.okButton.interactable);
        Frames(0.28f);
        Assert.False(Unlock.tickImage.activeSelf);
        Frames(0.24f);
        Assert.True(Unlock.tickImage.activeSelf);
        float turned = Unlock.bannerShineRectTransform.eulerAngles.z;
        Frames(1f);
        Assert.Equal(-5f, Unlock.bannerShineRectTransform.eulerAngles.z - turned, 1);
    }

    [Theory]
    [InlineData("[0,1,2]", "[Skins]")]
    [InlineData("[0,1,2,3]", "badges")]
    public void OkShowsTheNextSkinWhoseGoalIsMet(string badges, string shownAfterWins)
    {
        // 20 wins meet the wins goal; [0,1,2,3] counts three claimed badges and meets badges'
        // goal, [0,1,2] only two.
        string save = """{"totalCoins":500,"totalWinsCount":20,"unlockedBadgeIndexList":""" + badges + "}";
        string screen = Play(save, "call ViewSkin 7", "call VedioReward playCompleted", "wait 0.5", "click okButton");
        Assert.Contains("okButton (can't be pressed)", screen);
        Assert.Contains("infoText: Win 20 games: done!", screen);
        Scene.Run("wait 0.5");
        Scene.Run("click okButton");
        // With no goal left met, one step back reaches Skins, as UIManager didn't push SkinUnlock
        // twice.
        Assert.Contains(shownAfterWins, Scene.Screen());
        Assert.False(GameManager.Instance.chooseColorObjects.activeSelf);
    }

    [Fact]
    public void OkOnAnUnlockNotShownAsPopupGoesToMain()
    {
        // A fresh save meets no goal and the directly opened panel is no popup, so ok is expected
        // to open Main.
        Assert.StartsWith("[Main]", Play(null, "open SkinUnlock", "wait 0.5", "click okButton"));
    }
}
