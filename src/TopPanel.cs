/*
 * Drives the header bar above UI screens. Each time a screen opens or closes, it reads that
 * screen's top panel type to fade the bar and its main section in or out, set up the custom and
 * quick info buttons, and set which buttons are interactable. While enabled, it also listens for
 * profile and car changes to refresh funds, the sale mark and the car labels.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class TopPanel : MonoBehaviour
{
    public enum TopPanelType
    {
        None,
        Normal,
        QuickInfo,
        OnlyBackVisible,
        DisabledPremiumShop,
        OnlyBackInteractable,
        StatusAndBalance
    }

    [SerializeField] private CanvasGroup mainPanel;
	// Back button
	[SerializeField] private Image backButtonIcon;

	// Custom button
	[SerializeField] private Button customButton;
    [SerializeField] private Text cutomButtonNotificationCount;

	// Premium shop button
	[SerializeField] private GameObject premiumOfferMark;
	[SerializeField] private Button premiumShop;
    [SerializeField] private GameObject premiumShopMark;

	// Profile
	[SerializeField] private Text fundsLabel;
	[SerializeField] private Text premiumFundsLabel;

	[SerializeField] private Image carClassIcon;
	[SerializeField] private Text carRankLabel;
	[SerializeField] private CanvasGroup carRankTooltipCanvasGroup;
	[SerializeField] private Text carNameLabel;
	[SerializeField] private Text carBrandLabel;

	// Quick info
	[SerializeField] private Button quickInfoButton;
	[SerializeField] private GameObject quickInfoArrows;

	[SerializeField] private KtPlayButton ktPlayButton;

	[Inject] private UIManager uiManager;
	[Inject] private EVTELIX.Settings settings;
	[Inject] private SystemTools systemTools;
	[Inject] private GiftsManager giftsManager;
	[Inject] private UIAssetManager uiAssetManager;
    [Inject] private InAppPurchaseManager inAppPurchaseManager;
    [Inject] private ApplicationEventDispatcher appEventDispatcher;

    public Sprite BackButtonIcon
    {
        get { return backButtonIcon.sprite; }
        set { backButtonIcon.sprite = value; }
    }

    private CanvasGroup canvasGroup;
    /// <summary>
    /// Holds the frame of the last refresh triggered by a screen opening; a close callback in that
    /// same frame skips its own refresh.
    /// </summary>
    private int updatedFrame;

	/// <summary>
	/// Unity ran OnEnable before this injection, and it returned early on null settings. Calling it
	/// here fills in the labels; the deactivation after it leaves the profile events to the next
	/// OnEnable.
	/// </summary>
	private void Start () 
	{
		DependencyInjector.Inject(this);
		canvasGroup = GetComponent<CanvasGroup>();
		carRankTooltipCanvasGroup.alpha = 0.0f;
        uiManager.OnScreenOpening += UpdatePanelOnOpen;
		uiManager.OnScreenClosed += UpdatePanelOnClose;
		OnEnable();
        gameObject.SetActive(false);
	}

	private void OnDestroy()
	{
		uiManager.OnScreenOpening -= UpdatePanelOnOpen;
		uiManager.OnScreenClosed -= UpdatePanelOnClose;
	}

	private void OnEnable()
	{
		if (settings == null)
		{
			return;
		}

		// These subscriptions are paired with the removals in OnDisable, so the panel reacts to
		// profile and car events only while enabled.
		appEventDispatcher.OnProfileUpdate += UpdateProfileInfo;
        appEventDispatcher.OnProfileSwitched += UpdateProfileInfo;
        appEventDispatcher.OnCarSwitched += UpdateCarInfo;
		if (settings.Profile != null)
			UpdateProfileInfo(settings.Profile);
	}

	private void OnDisable()
	{
		appEventDispatcher.OnProfileUpdate -= UpdateProfileInfo;
		appEventDispatcher.OnProfileSwitched -= UpdateProfileInfo;
		appEventDispatcher.OnCarSwitched -= UpdateCarInfo;
	}

    private void UpdatePanelOnOpen(ScreenController s)
    {
		updatedFrame = Time.frameCount;
        UpdatePanel(s);
    }

	private void UpdatePanelOnClose(ScreenController s)
	{
		// A new handler is attached to each closing screen and refreshes for whichever screen is
		// active when it fires. Example: if B opens in frame 100, updatedFrame becomes 100, and
		// A's handler firing in frame 100 does nothing.
		s.OnClosed += () =>
		{
			//if lastFrameCalled then we are at the moment of closing process and panel already updated by last opened screen
			if (updatedFrame != Time.frameCount)
			{
				UpdatePanel(uiManager.ActiveScreen);
			}
		};
	}

    public void UpdatePanel(ScreenController screen)
    {
        // A null screen and a screen of type None both hide the whole panel.
        bool screenIsActive = screen != null && screen.topPanelType != TopPanelType.None;
        if (screenIsActive)
        {
            var mainPanelIsVisible = screen.topPanelType != TopPanelType.OnlyBackVisible;
            // When the panel comes up from inactive for an OnlyBackVisible screen, the main
            // section is switched off at once rather than shown and then faded.
            if (!gameObject.activeSelf && !mainPanelIsVisible) mainPanel.gameObject.SetActive(false);
            gameObject.SetActive(true);
            if (mainPanelIsVisible)
            {
                mainPanel.gameObject.SetActive(true);
                mainPanel.CrossFadeAlpha(mainPanel.alpha, 1f, 0.3f, 0, null);
            }
            else if (mainPanel.gameObject.activeSelf)
            {
                // A main section that is already shown fades to 0 over 0.3 and is deactivated only
                // when that fade completes.
                mainPanel.CrossFadeAlpha(mainPanel.alpha, 0f, 0.3f, 0, () => {
                    mainPanel.gameObject.SetActive(false);
                });
            }
            UpdateCustomButton(screen);
            UpdateQuickInfoButton(screen);
            canvasGroup.CrossFadeAlpha(canvasGroup.alpha, 1f, 0.3f, 0, null);
            PremiumShopSpecialAnimation(inAppPurchaseManager.ContainsSpecialProducts || giftsManager.HasAvaliableGift());
        }
        else if( canvasGroup.gameObject.activeSelf)
        {
			// canvasGroup sits on this same object, so this fades the whole panel and then
			// deactivates it.
			canvasGroup.CrossFadeAlpha(canvasGroup.alpha, 0f, 0.3f, 0, () => {
				gameObject.SetActive(false);
			});
        }

        // The flag covers the custom, premium shop and KtPlay buttons; the back button is not
        // touched here.
        bool backButtonInteractable = screen != null && screen.topPanelType != TopPanelType.OnlyBackInteractable;
        customButton.interactable = premiumShop.interactable = backButtonInteractable;
        ktPlayButton.SetPanelInteractable(backButtonInteractable);

        // DisabledPremiumShop turns off only the shop button, overriding the assignment above.
        if (screen != null && screen.topPanelType == TopPanelType.DisabledPremiumShop)
        {
            premiumShop.interactable = false;
        }
    }

	private void UpdateCustomButton(ScreenController screen)
	{
		if (!screen.HasTopPanelCustomButton)
		{
			customButton.gameObject.SetActive(false);
			return;
		}

		// The screen's event object replaces the button's onClick, so the button fires whatever
		// the current screen configured.
		customButton.onClick = screen.topPanelCustomButtonEvent;
		customButton.transform.GetChild(0).GetComponent<Image>().sprite = screen.topPanelCustomButtonIcon;

        var colors = customButton.colors;
        // Without highlighting, the normal colour is clear, so the button shows no tint at rest.
        colors.normalColor = screen.TopPanelCustomButtonHightlighted ? colors.highlightedColor : Color.clear;
        customButton.colors = colors;

        int notificationCount = screen.TopPanelCustomButtonNotificationCount;
        // A count of 3 shows the badge reading "3"; zero or less hides the badge and leaves its
        // old text.
        if (notificationCount > 0)
        {
            cutomButtonNotificationCount.text = notificationCount.ToString();
            cutomButtonNotificationCount.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            cutomButtonNotificationCount.transform.parent.gameObject.SetActive(false);
        }

        customButton.gameObject.SetActive(true);
	}

	private void UpdateQuickInfoButton(ScreenController screen)
	{
		quickInfoButton.enabled = screen.topPanelType == TopPanelType.QuickInfo;
		quickInfoArrows.SetActive(quickInfoButton.enabled);
	}

	public void Back()
	{
		uiManager.ActiveScreen.OnBackPressed();
	}

    public void OpenPremiumShop()
	{
		// Nothing opens if any of the three shop screens already exists, so repeated taps do not
		// stack screens.
		if (!uiManager.DoesScreenExist<PremiumScreen>() &&
			!uiManager.DoesScreenExist<ProductListPopupScreen>() &&
			!uiManager.DoesScreenExist<SubscriptionPopupScreen>())
		{
			var premiumInst = uiManager.Open<PremiumScreen>();
            if (giftsManager.HasAvaliableGift() || !inAppPurchaseManager.StoreInitialized)
            {
                premiumInst.SelectPage(2);
            }
		}
    }

	private void UpdateProfileInfo(EVTELIX.Profile profile)
	{
		UpdateFunds(profile);
		UpdateSpecialOfferMark();
		UpdateCarInfo(profile.PlayerCars.CurrentCar);
    }

	private void UpdateFunds(EVTELIX.Profile profile)
	{
		fundsLabel.ShowSingleCurrency(profile.Funds, EVTELIX.Network.Thrift.Model.CurrencyType.CASH);
		premiumFundsLabel.ShowSingleCurrency(profile.PremiumFunds, EVTELIX.Network.Thrift.Model.CurrencyType.GOLD);
	}

	private void UpdateCarInfo(EVTELIX.PlayerCars.PlayerCar car)
	{
		if (car == null)
		{
			return;
		}

		carNameLabel.text = car.VisualName;
		carNameLabel.color = settings.Config.GetCarNameColor(car.StockCar);
		carClassIcon.sprite = uiAssetManager.LoadSpriteFromAtlas(car.CarClassTier.GetIconName(), "Main");
		// Rank 5 becomes "^5", the same glyph as UiFormat.CPR_ICON.
		carRankLabel.text = "^" + car.CarRank.ToString();
		carBrandLabel.text = car.BrandName.ToUpper();
	}

	private void UpdateSpecialOfferMark()
	{
		// The mark is cleared first, so it stays off unless a notification below qualifies.
		premiumOfferMark.SetActive(false);
		foreach (var config in settings.Config.ServerNotification)
		{
			if (config.Type != EVTELIX.Network.Thrift.Model.ServerNotificationType.GOOGLE_PLAY_SALE_POPUP) continue;
			// A StartTime or ExpirationTime of 0 leaves that side of the window open. Example:
			// with start 100, expiry 200 and server time 150, the notification is neither upcoming
			// nor expired; at 200 it counts as expired.
			var isActiveUpcoming = config.StartTime != 0 && settings.CurrentServerTimestamp < config.StartTime;
			var isExpired = config.ExpirationTime != 0 && config.ExpirationTime <= settings.CurrentServerTimestamp;
			// A notification counts only inside its window and only when its Platforms list does
			// not contain the current platform; the first match turns the mark on.
			if (!isActiveUpcoming && !isExpired && !config.Platforms.Contains(systemTools.GetPlatform()))
			{
				premiumOfferMark.SetActive(true);
				break;
			}
		}
	}

    private void PremiumShopSpecialAnimation(bool value = true)
    {
        if (!premiumShop.gameObject.activeInHierarchy) return;
        var premiumShopPlanimator = premiumShop.GetComponent<Planimator>();
        if (value)
        {
            premiumShopPlanimator.PlayDefault();
        }
        else
        {
            premiumShopPlanimator.Stop();
            // Stopping alone would keep the current pose; sampling time 0 returns it to the start
            // before the mark is hidden.
            premiumShopPlanimator.Sample(0f);
            premiumShopMark.SetActive(false);
        }
    }

	public void ShowCarRankTooltip()
	{
		carRankTooltipCanvasGroup.gameObject.SetActive(true);
		// The tooltip fades in over 0.2. Its completion starts a fade back to 0 with 2 as the
		// fourth argument, and that fade's completion deactivates the tooltip.
		carRankTooltipCanvasGroup.CrossFadeAlpha(carRankTooltipCanvasGroup.alpha, 1.0f, 0.2f, 0.0f, () => 
		{
			carRankTooltipCanvasGroup.CrossFadeAlpha(carRankTooltipCanvasGroup.alpha, 0.0f, 0.2f, 2f, () => { carRankTooltipCanvasGroup.gameObject.SetActive(false); });
		});
	}

	public void OpenCarSelect()
	{
		uiManager.Open<CarSelectScreen>();
	}

	public void SetKTPlayButton(KtPlayButton button)
	{
		ktPlayButton = button;
	}
}
