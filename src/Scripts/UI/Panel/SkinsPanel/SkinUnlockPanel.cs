/*
 * Shows a celebration popup for a newly unlocked skin. SetSkin fills in the skin's background,
 * title and banner. OnEnable plays a scale-in with star particles and a spinning shine. The OK
 * button hands control back to GameManager, and it stays disabled until the intro tween finishes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DalraVo.TransportLayer;

public class SkinUnlockPanel : Panel
{

	[Header("Images")]
	public Image backgroundImage;

	[Header("Buttons")]
	public Button okButton;

	[Header("GameObjects")]
	public GameObject particleImage;
	public GameObject bannerImage;
	public GameObject bannerForInfoImage;
	public GameObject tickImage;

	[Header("RectTransfroms")]
	public RectTransform bannerShineRectTransform;
	public RectTransform parentTransform;

	[Header("Texts")]
	public TextMeshProUGUI infoText;
	public TextMeshProUGUI skinTitleText;


	private float scaleUpAnimTime = 0.2f;
	private float shineMaxSpeed = -50.0f;
    private float shineMinSpeed = -5.0f;
    private float shineSpeed;



    #region Default

    private void Awake()
	{
		// Undoes what OnEnable and SetSkin turned on. It closes the particles and hides the
		// color-choice objects unless the main panel is current.
		okButton.onClick.AddListener(() => {
			particleImage.SetActive(false);

            UIManager.Instance.timeOutPanel.CloseCurrentParticle();

            GameManager.Instance.CheckAndShowSkinUnlocked(GameManager.Instance.lastSkinUnlockIsPopup);
            if (UIManager.Instance.GetCurrentPanelType() != Panel.Type.Main)
				GameManager.Instance.chooseColorObjects.SetActive(false);

			AnalyticUtility.SendEvent("UI_Button_SkinUnlocked_Continue");
			AnalyticUtility.LogUI_ButtonEvent("SkinUnlocked", "Continue");
		});
	}

	private void OnEnable()
	{
		// Both transforms start at zero scale, so the sequence below grows them from nothing every
		// time the panel opens.
		bannerShineRectTransform.localScale = Vector2.zero;
		parentTransform.localScale = Vector3.zero;

        UIManager.Instance.timeOutPanel.OpenParticle(TimeOutPanel.ParticleType.Star);
        particleImage.SetActive(true);
		tickImage.SetActive(false);
		// The button stays disabled until the intro sequence completes, so the popup can't be
		// dismissed mid-animation. The tick appears 0.3 s after the button becomes usable.
		okButton.interactable = false;

		DOTween.Sequence()
			.Append(bannerShineRectTransform.DOScale(1f, 0.3f))
			.Join(parentTransform.DOScale(1f, 0.3f).SetDelay(0.1f))
			.OnComplete(() =>
			{
				okButton.interactable = true;
				DOVirtual.DelayedCall(0.3f, () => { tickImage.SetActive(true); });
			});

		shineSpeed = shineMaxSpeed;
		// The shine starts at -50°/s. This sequence waits 1/3 s, and its speed tween adds another
		// 0.2 s, then eases the speed to -5°/s over 0.3 s. The rays therefore settle to a slow
		// turn about 0.83 s after opening.
		DOTween.Sequence().Append(bannerShineRectTransform.DOScale(1f, scaleUpAnimTime * 2f).SetDelay(1f)).Join(DOTween.To(() => shineSpeed, x => shineSpeed = x, shineMinSpeed, 0.3f).SetDelay(0.2f)).SetDelay(1f / 3f);

	}

	private void Update()
	{
		// Turns the shine about its own position on the z axis. Multiplying by deltaTime makes
		// shineSpeed a rate in degrees per second, whatever the frame rate.
		bannerShineRectTransform.RotateAround(bannerShineRectTransform.position, Vector3.forward, shineSpeed * Time.deltaTime);
	}

	public void SetSkin(SkinController skin, bool showQuestText = true)
	{
		backgroundImage.sprite = skin.backgroundImage.sprite;
		backgroundImage.color = skin.backgroundImage.color;

		GameManager.Instance.chooseColorObjects.SetActive(true);
		UIManager.Instance.mainPanel.chooseSkin.SetSnake(skin);
		skinTitleText.SetText(skin.skinTitleText.text);

		// With quest text, the info banner and the skin's unlockedInfo line replace the plain
		// banner. Without it, only the plain banner is shown.
		if (showQuestText)
        {
			bannerImage.gameObject.SetActive(false);
			bannerForInfoImage.gameObject.SetActive(true);
			infoText.gameObject.SetActive(true);
			infoText.SetText(skin.unlockedInfo);
		}
		else
        {
			bannerForInfoImage.gameObject.SetActive(false);
			bannerImage.gameObject.SetActive(true);
		}
	}

	#endregion
}
