/*
 * Drives the skin-browser screen. A horizontal scroll snap pages through GameManager's skin list,
 * and ViewSkin rebuilds the controls for the skin shown, keeping it in lastViewedSkin for the
 * button handlers. A locked skin gets a social button, an ad-watch counter with cooldown, or a
 * progress line with a try button, plus an optional coin-unlock button. Coin unlocking takes two
 * steps: the button checks the balance and starts a native video, and only a "playCompleted"
 * result passed to VedioReward spends the coins and unlocks the skin. Ad counts and last-ad times
 * persist through SaveManager, keyed by skin UUID.
 */
using System.Collections;
using Fenmevan.Skins;
using DalraVo.TransportLayer;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class SkinsPanel : Panel
{

    [Header("Scripts")]
    public HorizontalScrollSnap scrollSnap;
    public ChangeColor changeColor;

    [Header("GameObjects")]
    public GameObject descriptionPanel;
    public GameObject changeColorPanel;
    public GameObject watchAdCooldownPanel;

    [Header("Buttons")]
    public Button facebookButton;
    public Button twitterButton;
    public Button instagramButton;
    public Button youtubeButton;
    public Button tryButton;
    public Button watchAdButton;
    public Button selectButton;
    public Button exitButton;
    public Button closePanelButton;
    public Button unlockWithCoinButton;

    [Header("Texts")]
    public TextMeshProUGUI descriptionText;
    public TextMeshProUGUI progressText;
    public TextMeshProUGUI cooldownText;
    public TextMeshProUGUI unlockWithCoinText;
    public TextMeshProUGUI coinText;

    [Header("Others")]
    public Image failedToLoadImage;
    public Image notEnoughCoinsImage;

    [HideInInspector]
    public SkinController lastViewedSkin;
    /// <summary>
    /// One running tween per popup. Each is killed before it is rebuilt, so repeated triggers
    /// restart the animation instead of stacking tweens.
    /// </summary>
    private Sequence descriptionPanelSequence;
    private Sequence failedToLoadSequence;
    private Sequence notEnoughCoinsSequence;
    /// <summary>
    /// Scratch color shared by both fade popups. It is only used to zero an image's alpha before
    /// that image fades in.
    /// </summary>
    private Color tempColor;


    #region Default

    private void Awake()
    {
       
         // Gives the panel's GameObject a fixed name at wake-up, so anything that looks it up by
         // name sees this name rather than the scene name.
         gameObject.name = "VIDEOREWARD";
        exitButton.onClick.AddListener(() => {
            Debug.LogError("----exitButton-click----");
            UIManager.Instance.ReturnToPreviousPanel();
            AnalyticUtility.SendEvent("UI_Button_SkinsPanel_Exit");
            AnalyticUtility.LogUI_ButtonEvent("SkinsPanel", "Exit");
        });

        selectButton.onClick.AddListener(() => {
            Debug.LogError("----selectButton-click----");
        });

        facebookButton.onClick.AddListener(() => {
            Debug.LogError("----facebookButton-click----");
        });

        twitterButton.onClick.AddListener(() => {
            Debug.LogError("----twitterButton-click----");
        });

        instagramButton.onClick.AddListener(() => {
            Debug.LogError("----instagramButton-click----");
        });

        youtubeButton.onClick.AddListener(() => {
            Debug.LogError("----youtubeButton-click----");
        });

        tryButton.onClick.AddListener(() => {
            Debug.LogError("----tryButton-click----");
        });

        watchAdButton.onClick.AddListener(() => {
            Debug.LogError("----watchAdButton-click----");
        });



        closePanelButton.onClick.AddListener(() => {
            Debug.LogError("----closePanelButton-click----");
            UIManager.Instance.ReturnToPreviousPanel();

            AnalyticUtility.SendEvent("UI_Button_SkinsPanel_Exit");
            AnalyticUtility.LogUI_ButtonEvent("SkinsPanel", "Exit");
        });

        unlockWithCoinButton.onClick.AddListener(() => {
            Debug.LogError("----unlockWithCoinButton-click----");
            // The balance is only checked here; no coins are spent yet. If the balance suffices, a
            // static Java method is called through Unity's Android bridge to show a video.
            // Otherwise the not-enough-coins popup fades in and out.
            if (SaveManager.Instance.IsCoinEnough(lastViewedSkin.coinCountToUnlock))
            {
                new AndroidJavaClass("com.shadow.hwad.ShadowManager").CallStatic("ShowVideo", "vedioreward");
            }
            else
            {
                ShowNotEnoughCoins();
            }
        });

    }

    private void OnEnable()
    {
        // Rebuilds the view before anything else, because the lines after it and Update all read
        // the lastViewedSkin that ViewSkin sets.
        SetSelectedSkinOnUI();

        changeColor.SetChangeColorImage();
        changeColor.SetDefaultSkin();

        // Clears any popup left visible from a previous visit, since closing the panel may have
        // cut its fade sequence short.
        failedToLoadImage.gameObject.SetActive(false);
        notEnoughCoinsImage.gameObject.SetActive(false);

        UpdateCoinText();
    }

    private void Update()
    {
        // Only locked, non-default skins that need ads are polled. The cooldown check runs only
        // while the watch button is hidden, so once SetWatchAdUI shows the button, polling stops
        // until the next ad is watched.
        if (!lastViewedSkin.isDefaultSkin && lastViewedSkin.isLocked && lastViewedSkin.watchAdCount > 0)
        {
            if (!watchAdButton.gameObject.activeSelf)
            {
                // The next ad is allowed at last ad time plus watchAdCooldown hours. For example,
                // a last ad at 10:00 with a 4-hour cooldown unlocks at 14:00.
                System.DateTime skinNextAdTime = SaveManager.Instance.GetSkinLastAdTime(lastViewedSkin.UUID).AddHours(lastViewedSkin.watchAdCooldown);
                if (skinNextAdTime <= System.DateTime.Now)
                {
                    SetWatchAdUI(lastViewedSkin);
                }
                else
                {
                    // The remaining span becomes a DateTime built from its ticks, so the
                    // hour-minute-second pattern can print it. For example, 1 h 5 m 3 s left
                    // prints "01 : 05 : 03".
                    cooldownText.text = new System.DateTime((skinNextAdTime - System.DateTime.Now).Ticks).ToString("HH : mm : ss");
                }
            }
        }
    }

    #endregion


    #region Custom Funcs.

    public void SetSelectedSkinOnUI()
    {
        // If the saved selected UUID matches no skin, the view falls back to the first skin.
        int skinIndex = GameManager.Instance.skinsList.FindIndex(x => x.UUID == SaveManager.Instance.state.selectedSkinUUID);
        if (skinIndex < 0)
            skinIndex = 0;

        scrollSnap.StartingScreen = skinIndex;
        ViewSkin(skinIndex);
        SelectSkin(SaveManager.Instance.state.selectedSkinUUID);

        // A coroutine can only be started on an active object, so the scroll jump is skipped when
        // the panel is inactive. StartingScreen above covers the initial page in that case.
        if (gameObject.activeSelf)
            StartCoroutine(GoToScreen(skinIndex));
    }

    IEnumerator GoToScreen(int skinIndex)
    {
        // Waits one frame so the scroll snap moves after the current frame's enable work rather
        // than during OnEnable.
        yield return null;
        scrollSnap.GoToScreen(skinIndex);
    }

    public void ViewSkin(int skinIndex)
    {
        // An index outside the list does nothing and leaves the previous view and lastViewedSkin
        // unchanged.
        if (0 <= skinIndex && skinIndex < GameManager.Instance.skinsList.Count)
        {
            // Every optional control is hidden first, so each branch below only switches on its
            // own set.
            descriptionPanel.SetActive(false);
            progressText.gameObject.SetActive(false);
            changeColorPanel.SetActive(false);
            facebookButton.gameObject.SetActive(false);
            twitterButton.gameObject.SetActive(false);
            instagramButton.gameObject.SetActive(false);
            youtubeButton.gameObject.SetActive(false);
            tryButton.gameObject.SetActive(false);
            watchAdButton.gameObject.SetActive(false);
            selectButton.gameObject.SetActive(false);
            watchAdCooldownPanel.SetActive(false);
            unlockWithCoinButton.gameObject.SetActive(false);

            // Shrinks every skin, then enlarges only the viewed one, so exactly one skin appears
            // enlarged.
            for (int i = 0; i < GameManager.Instance.skinsList.Count; i++)
                GameManager.Instance.skinsList[i].DescaleSkinForNonView();

            SkinController viewedSkin = GameManager.Instance.skinsList[skinIndex];
            viewedSkin.ScaleSkinForView();
            lastViewedSkin = viewedSkin;

            if (viewedSkin.isDefaultSkin)
            {
                changeColorPanel.SetActive(true);
                selectButton.gameObject.SetActive(true);
            }
            else if (viewedSkin.isLocked)
            {
                descriptionPanel.SetActive(true);

                // Kills a pop animation still running from a fast swipe before starting a new one.
                // The panel dips to half size and returns over 0.2 s.
                if (descriptionPanelSequence != null && descriptionPanelSequence.IsActive())
                    descriptionPanelSequence.Kill();

                descriptionPanelSequence = DOTween.Sequence()
                    .Append(descriptionPanel.transform.DOScale(0.5f, 0.1f))
                    .Append(descriptionPanel.transform.DOScale(1f, 0.1f));

                descriptionText.SetText(viewedSkin.description);

                // Only the first matching unlock route is shown, checked in this order: the social
                // flags, then ads, then the generic progress line.
                if (viewedSkin.isFacebookSkin)
                {
                    facebookButton.gameObject.SetActive(true);
                }
                else if (viewedSkin.isTwitterSkin)
                {
                    twitterButton.gameObject.SetActive(true);
                }
                else if (viewedSkin.isInstagramSkin)
                {
                    instagramButton.gameObject.SetActive(true);
                }
                else if (viewedSkin.isYoutubeSkin)
                {
                    youtubeButton.gameObject.SetActive(true);
                }
                else if (viewedSkin.watchAdCount > 0)
                {
                    SetWatchAdUI(viewedSkin);
                }
                else
                {
                    progressText.gameObject.SetActive(true);
                    tryButton.gameObject.SetActive(true);

                    // The first positive requirement picks the progress text. The best-level case
                    // shows the saved best level after a label, not a target.
                    if (viewedSkin.bestLevel > 0)
                    {
                        progressText.SetText("最佳:  " + SaveManager.Instance.state.bestLevel);
                    }
                    else if (viewedSkin.totalWinsCount > 0)
                    {
                        progressText.SetText("" + SaveManager.Instance.state.totalWinsCount + "/" + viewedSkin.totalWinsCount);
                    }
                    else if (viewedSkin.claimBadgeCount > 0)
                    {
                        // One is subtracted from the unlocked badge count. For example, 4 list
                        // entries against claimBadgeCount 5 shows "3/5".
                        progressText.SetText("" + (SaveManager.Instance.state.unlockedBadgeIndexList.Count - 1) + "/" + viewedSkin.claimBadgeCount);
                    }
                    else if (viewedSkin.gameOpenedDaysCount > 0)
                    {
                        progressText.SetText("" + SaveManager.Instance.state.gameOpenedDaysCount + "/" + viewedSkin.gameOpenedDaysCount);
                    }
                    else if (viewedSkin.totalWinsInClassicMode > 0)
                    {
                        progressText.SetText("" + SaveManager.Instance.state.totalWinsInClassicMode + "/" + viewedSkin.totalWinsInClassicMode);
                    }
                    else if (viewedSkin.soloModePercentage > 0)
                    {
                        // The saved percentage is printed to one decimal after a label and a
                        // percent sign. For example, 42.36 gives "%42.4".
                        progressText.SetText(string.Format("最佳:  %{0:0.0}", SaveManager.Instance.state.bestFreeModePercentage));
                    }
                }

                // The coin button is checked apart from the route chosen above, so any locked skin
                // may show it alongside its other controls.
                if (viewedSkin.canUnlockWithCoin)
                {
                    unlockWithCoinButton.gameObject.SetActive(true);
                    unlockWithCoinText.text = viewedSkin.coinCountToUnlock.ToString();
                }
            }
            else
            {
                selectButton.gameObject.SetActive(true);
            }
        }
    }

    public void SelectSkin(string skinUUID)
    {
        // Clears every selection before marking the skin that matches the UUID, so at most one
        // skin is selected.
        for (int i = 0; i < GameManager.Instance.skinsList.Count; i++)
            GameManager.Instance.skinsList[i].DeselectSkin();

        GameManager.Instance.skinsList.Find(x => x.UUID == skinUUID).SelectSkin();
    }

    public void SetWatchAdUI(SkinController viewedSkin)
    {
        // Resets both ad controls before deciding which one to show, because this method is called
        // both from ViewSkin and again from Update and WatchAd_Handler.
        watchAdCooldownPanel.SetActive(false);
        watchAdButton.gameObject.SetActive(false);
        progressText.gameObject.SetActive(true);
        // Shows watched versus required ads. For example, 2 of 3 gives "2/3".
        progressText.SetText("" + SaveManager.Instance.GetSkinWatchAdCount(viewedSkin.UUID) + "/" + viewedSkin.watchAdCount);

        System.DateTime skinNextAdTime = SaveManager.Instance.GetSkinLastAdTime(viewedSkin.UUID).AddHours(viewedSkin.watchAdCooldown);
        if (skinNextAdTime <= System.DateTime.Now)
        {
            watchAdButton.gameObject.SetActive(true);
        }
        else
        {
            watchAdCooldownPanel.SetActive(true);
            cooldownText.text = new System.DateTime((skinNextAdTime - System.DateTime.Now).Ticks).ToString("HH : mm : ss");
        }
    }

    /// <summary>
    /// Records one watched ad for lastViewedSkin, stamps the current time, and refreshes the ad
    /// controls. With a nonzero cooldown, the refresh therefore shows the cooldown panel.
    /// </summary>
    public void WatchAd_Handler()
    {
        Debug.LogError("----WatchAd_Handler----");
        UIManager.Instance.ReturnToPreviousPanel();

        SaveManager.Instance.SetSkinWatchAdCount(lastViewedSkin.UUID, SaveManager.Instance.GetSkinWatchAdCount(lastViewedSkin.UUID) + 1);
        SaveManager.Instance.SetSkinLastAdTime(lastViewedSkin.UUID, System.DateTime.Now);

        SetWatchAdUI(lastViewedSkin);
    }


    public void SetDefaultSkinSnakeProperties()
    {
        // Copies the snake properties entry indexed by the saved default color id onto the default
        // skin.
        GameManager.Instance.skinsList.Find(x => x.isDefaultSkin).properties = GameManager.Instance.snakeProperties[SaveManager.Instance.state.defaultSkinColorId];
    }

    /// <summary>
    /// Fades the image in over 0.3 s, holds it for 1.5 s, fades it out over 0.3 s, then hides it,
    /// for about 2.1 s in all. The alpha is zeroed first so every run starts from invisible.
    /// </summary>
    public void ShowFailedToLoad()
    {
        if (failedToLoadSequence != null && failedToLoadSequence.IsActive())
            failedToLoadSequence.Kill();

        tempColor = failedToLoadImage.color;
        tempColor.a = 0f;
        failedToLoadImage.color = tempColor;
        failedToLoadImage.gameObject.SetActive(true);

        failedToLoadSequence = DOTween.Sequence()
            .Append(failedToLoadImage.DOFade(1f, 0.3f))
            .Append(failedToLoadImage.DOFade(0f, 0.3f).SetDelay(1.5f))
            .OnComplete(() => failedToLoadImage.gameObject.SetActive(false));
    }

    /// <summary>
    /// Runs the same 2.1 s fade-in, hold and fade-out as ShowFailedToLoad, on the not-enough-coins
    /// image.
    /// </summary>
    public void ShowNotEnoughCoins()
    {
        if (notEnoughCoinsSequence != null && notEnoughCoinsSequence.IsActive())
            notEnoughCoinsSequence.Kill();

        tempColor = notEnoughCoinsImage.color;
        tempColor.a = 0f;
        notEnoughCoinsImage.color = tempColor;
        notEnoughCoinsImage.gameObject.SetActive(true);

        notEnoughCoinsSequence = DOTween.Sequence()
            .Append(notEnoughCoinsImage.DOFade(1f, 0.3f))
            .Append(notEnoughCoinsImage.DOFade(0f, 0.3f).SetDelay(1.5f))
            .OnComplete(() => notEnoughCoinsImage.gameObject.SetActive(false));
    }


    public void UpdateCoinText()
    {
        coinText.text = GameManager.Instance.GetCoinString(SaveManager.Instance.GetTotalCoins());
    }
    
    /// <summary>
    /// Shows a short Android toast with a fixed message. The toast is created inside runOnUiThread
    /// because Android toasts must be made on the activity's UI thread.
    /// </summary>
    void ToastText()
    {
      
                
                AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
					AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
					AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
					currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
					{
						Toast.CallStatic<AndroidJavaObject>("makeText", context, "获得50金币！", Toast.GetStatic<int>("LENGTH_SHORT")).Call("show");
						
						
					}));
                
            
            
        
    }
    
    /// <summary>
    /// Takes the result string of a video playback. Only "playCompleted" grants the reward; any
    /// other value is ignored.
    /// </summary>
    public void VedioReward(string result)
    {
    
		  
		  if("playCompleted".Equals(result))
		  {
            	
            	Debug.Log("======VedioReward===========");
               
               GetReward();
		  }
		  

    }
    
    
    
    /// <summary>
    /// Shows a short Android toast with a different fixed message, built the same way as ToastText
    /// on the UI thread.
    /// </summary>
    void ToastTextNonet()
    {
      
                
                AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
					AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
					AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
					currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
					{
						Toast.CallStatic<AndroidJavaObject>("makeText", context, "网络未连接！", Toast.GetStatic<int>("LENGTH_SHORT")).Call("show");
						
						
					}));
                
            
           
        
    }
    
     /// <summary>
     /// Same toast pattern as ToastText, with a third fixed message.
     /// </summary>
     void ToastTextnewV()
    {
      
                
                AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
					AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
					AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
					currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
					{
						Toast.CallStatic<AndroidJavaObject>("makeText", context, "敬请期待游戏新版本！", Toast.GetStatic<int>("LENGTH_SHORT")).Call("show");
						
						
					}));
                
           
    }
    
    
    
    public void Vedi2oReward(string result)
    {
    }
    
    
            
			/// <summary>
			/// Spends the unlock price of lastViewedSkin, unlocks that skin and refreshes the
			/// balance. It relies on lastViewedSkin still being the skin whose coin button started
			/// the video. The balance was only checked at button press, not here.
			/// </summary>
			public void GetReward()
			{
			           SaveManager.Instance.RemoveCoinsToTotalCoins(lastViewedSkin.coinCountToUnlock);
                GameManager.Instance.UnlockSkinWithCoin(lastViewedSkin);
                UpdateCoinText();
			}

    #endregion
}
