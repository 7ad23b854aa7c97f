/*
 * Drives a wide shop tile for either the gold pass subscription or VIP status, selected by the
 * SubscriptionType passed to Init. Init sets the background and calls UpdateTile, which dispatches
 * to the matching refresh. Each refresh reads server time and profile or VIP state to set the
 * status text, the expiry timer and the per-day amount. Clicking the tile either shows an "already
 * active" ticker or opens the subscription product list.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class SubscriptionStatusTileWide : MonoBehaviour
{
    [Inject]
    private VipManager vipManager;
    [Inject]
    private Settings settings;
    [Inject]
    private UIAssetManager uiAssetManager;
    [Inject]
    private InAppPurchaseManager inAppPurchaseManager;
    [Inject]
    private Analytics analytics;
    [Inject]
    private TickersManager tickersManager;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private ProductManager productManager;

    [SerializeField] private Button button;
    [SerializeField] private Image background;
    [SerializeField] private GameObject amountPerDayRoot;
    [SerializeField] private Text amountPerDayValue;
    [SerializeField] private Timer subscriptionTimer;
    [SerializeField] private Text activateText;
    private SubscriptionType tileType;
    
    

    /// <summary>
    /// Must run before UpdateTile, because it injects dependencies and stores the type that
    /// UpdateTile switches on.
    /// </summary>
    public void Init(SubscriptionType type)
    {
        DependencyInjector.Inject(this);
        tileType = type;
        switch (tileType)
        {
            case SubscriptionType.GOLD_PASS:
                background.sprite = uiAssetManager.LoadSprite("PremiumShop/Wide-Subscription");
                break;
            case SubscriptionType.VIP_STATUS:
                background.sprite = uiAssetManager.LoadSprite("PremiumShop/Wide-VipTime");
                break;
        }
        UpdateTile();
    }

    /// <summary>
    /// Other subscription types fall through both switches and leave the tile untouched.
    /// </summary>
    public void UpdateTile()
    {
        switch (tileType)
        {
            case SubscriptionType.GOLD_PASS:
                UpdateGoldSubscription();
                break;
            case SubscriptionType.VIP_STATUS:
                UpdateVipSubscription();
                break;
        }
    }

    public void EnableButton(bool enable)
    {
        button.enabled = enable;
    }

    public void OpenSubscriptionsList()
    {
        var currentTime = settings.CurrentServerTimestamp;
        var activeSubscription = settings.Profile.GetActiveSubscription(currentTime);
        analytics.LogGameClicksInfo("OfferTileSubscription");
        // A ticker is shown instead of the list when a subscription is active and either only the
        // monthly product exists or the subscription never expires (TimeExpire of -1).
        if ((activeSubscription != null) && (productManager.IsOnlyMonthlySubscriptionPresent() || activeSubscription.TimeExpire == -1))
        {
            tickersManager.ShowLocalizedMessage("labelGPAlreadyActiveTicker".Localize());
        }
        else
        {
            var screen = uiManager.Open<ProductListPopupScreen>();
            // The popup gets its subscription behaviour by adding a ProductListSubscriptions
            // component at runtime.
            screen.gameObject.AddComponent<ProductListSubscriptions>().Init(screen);
        }
    }
    
    private void UpdateVipSubscription()
    {
        amountPerDayRoot.SetActive(false);
        var timer = vipManager.GetVipStatusActiveIntervalEnds();
        // VIP counts as active only while its interval end is later than the current server
        // timestamp.
        var isActive = timer > settings.CurrentServerTimestamp;
        activateText.text = isActive ? "labelGPActive".Localize() : "labelVipStatusInactive".Localize();
        subscriptionTimer.gameObject.SetActive(isActive);
        // The timer is initialized even when hidden, so it already holds the end time if it is
        // shown later.
        subscriptionTimer.Init(timer);
    }

    private void UpdateGoldSubscription()
    {
        var currentTime = settings.CurrentServerTimestamp;
        var activeSubscription = settings.Profile.GetActiveSubscription(currentTime);
        var isActive = activeSubscription != null;
        subscriptionTimer.gameObject.SetActive(isActive);
        activateText.text = isActive ? "labelGPActive".Localize() : "labelSubscriptionActivateNow".Localize();
        // When no gold pass is active, the tile stays visible only if the yearly product and its
        // Product data are available, and it then shows that product's total gold.
        if (!isActive)
        {
            gameObject.SetActive(false);
            amountPerDayValue.text = string.Empty;
            var productInfo = productManager != null ? productManager.GetSubscriptionInApp(SubscriptionSubType.GOLD_PASS_YEAR) : null;
            gameObject.SetActive(productInfo != null && productInfo.Product != null);
            if (productInfo != null && productInfo.Product != null)
                amountPerDayValue.ShowSingleCurrency(productInfo.Product.TotalAmount, CurrencyType.GOLD);
            return;
        }
        
        // A TimeExpire of -1 marks a subscription with no end. Its timer is cleared and then
        // initialized with -1 and a product id instead of a countdown.
        if (activeSubscription.TimeExpire != -1)
            subscriptionTimer.Init(activeSubscription.TimeExpire);
        else
        {
            subscriptionTimer.StopAndClear();
            subscriptionTimer.Init(-1, productId:"PurchaseProduct_nno.gold.lifetime.pass_2");
        }
        
        // While active, the tile shows the subscription's premium gold reward rather than the shop
        // product amount.
        amountPerDayValue.ShowSingleCurrency(activeSubscription.PremiumAmountReward, CurrencyType.GOLD);
    }
}
