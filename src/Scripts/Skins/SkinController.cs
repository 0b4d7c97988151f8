/*
 * One skin's data and card. The fields say how it unlocks: social flags, a count of ads with a
 * cooldown, quest goals where 0 means unused, or a coin price. The methods only change the card:
 * the viewed skin is full size, the others are shrunk to 0.8, and selection shows or hides the
 * selected mark.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SkinController : MonoBehaviour
{

    [Header("Skin")]
    public string UUID;
    public bool isDefaultSkin;
    public bool isLocked;
    public string description;
    public string unlockedInfo;
    public SnakeProperties properties;

    [Header("UI")]
    public Image backgroundImage;
    public TextMeshProUGUI skinTitleText;
    public GameObject selectedImage;

    [Header("Social")]
    public bool isFacebookSkin;
    public bool isTwitterSkin;
    public bool isInstagramSkin;
    public bool isYoutubeSkin;

    [Header("Watch Ad")]
    public int watchAdCount;
    public float watchAdCooldown;

    [Header("Quests")]
    public int bestLevel;
    public int totalWinsCount;
    public int claimBadgeCount;
    public int gameOpenedDaysCount;
    public int totalWinsInClassicMode;
    public float soloModePercentage;

    [Header("Coins")]
    public bool canUnlockWithCoin;
    public int coinCountToUnlock;


    public void ScaleSkinForView()
    {
        transform.localScale = Vector3.one;
    }

    public void DescaleSkinForNonView()
    {
        transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
    }

    public void SelectSkin()
    {
        selectedImage.SetActive(true);
    }

    public void DeselectSkin()
    {
        selectedImage.SetActive(false);
    }
}
