/*
 * Shop screen with four swipeable pages: gold, cash, prize box and luxury. On start it centres the
 * garage camera and loads products. If the store isn't initialized yet, it starts initialization
 * and passes UpdateScreen as the callback. UpdateScreen marks tabs that have special offers,
 * preselects one of them, and then loads every page. If the screen is gone or the store still
 * isn't initialized, it loads only the prize box page, which builds its tiles from profile data.
 * Purchases on the two currency pages refresh both of those pages and the VIP bar, and set
 * SomethingPurchased.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class PremiumScreen : ScreenController
{
    [Inject]
    private Analytics analytics;
    [Inject]
    private EnvironmentManager envManager;
    [Inject]
    private InAppPurchaseManager inAppPurchaseManager;
    [Inject]
    private ProductManager productManager;

    [SerializeField]
    private ScrollSnapRect scrollSnapRect;

    [Header("Pages")]
    [SerializeField]
    private PremiumScreenCurrencyPage goldPage;
    [SerializeField]
    private PremiumScreenCurrencyPage cashPage;
    [SerializeField]
    private PremiumScreenPrizeBoxPage prizeBoxPage;
    [SerializeField]
    private PremiumScreenLuxuryPage luxuryPage;
    [SerializeField]
    private GameObject goldMark;
    [SerializeField]
    private GameObject creditsMark;

    [SerializeField]
    private VipProgressBarController vipProgressBar;

    /// <summary>
    /// The list order must match the PAGE_* constants, because UpdateScreen indexes pages by them.
    /// </summary>
    private List<PremiumScreenPage> pages;

    public const int PAGE_GOLD = 0;
    public const int PAGE_CASH = 1;
    public const int PAGE_PRIZEBOX = 2;
    public const int PAGE_LUXURY = 3;
    
    public bool SomethingPurchased { get; set; }
    
    protected override void OnAwake()
    {
        vipProgressBar.Init(VipProgressBarController.Mode.Interactive);

        scrollSnapRect.startingPage = PAGE_GOLD;

        // Only the currency pages report purchases. The prize box and luxury pages refresh through
        // their own UpdatePage.
        goldPage.OnProductPurchased += OnPurchaseSuccess;
        cashPage.OnProductPurchased += OnPurchaseSuccess;

        pages = new List<PremiumScreenPage>
        {
            goldPage,
            cashPage,
            prizeBoxPage,
            luxuryPage,
        };
    }

    private void OnPurchaseSuccess(InAppProductInfo inAppProductInfo)
    {
        SomethingPurchased = true;
        goldPage.UpdatePage();
        cashPage.UpdatePage();
        vipProgressBar.OnPurchaseSuccess();
    }

    protected override void OnStart()
    {
        SetGarageCamera();
        Init();
    }

    private void Init()
    {
        if (!inAppPurchaseManager.StoreInitialized)
        {
            inAppPurchaseManager.InitializeStore(UpdateScreen);
        }
        else
            UpdateScreen();
    }

    protected override void OnShow()
    {
        vipProgressBar.OnShow();
    }

    protected void SetGarageCamera()
    {
        AbstractGarageEnvironment envScript = envManager.GetAbstractGarageEnvironment();
        if (envScript != null)
            envScript.cameraMover.SetDesired(Vector2.one * 0.5f);
    }

    /// <summary>
    /// A product counts as special when IsSpecial is true and IsFeatured is false. If both gold and
    /// cash have one, both marks show and gold is selected. A null list clears both marks and
    /// selects nothing.
    /// </summary>
    protected void HighlightAndSelectSpecialTab(List<InAppProductInfo> prods)
    {
        bool hasSpecialGold = false, hasSpecialCash = false;

        if (prods != null)
            foreach (var prod in prods)
            {
                if (!hasSpecialGold && prod.IsGold && prod.IsSpecial && !prod.IsFeatured)
                    hasSpecialGold = true;
                if (!hasSpecialCash && prod.IsCash && prod.IsSpecial && !prod.IsFeatured)
                    hasSpecialCash = true;
            }

        if (goldMark != null)
            goldMark.SetActive(hasSpecialGold);
        if (creditsMark != null)
            creditsMark.SetActive(hasSpecialCash);

        if (hasSpecialGold)
            SelectPage(PAGE_GOLD);
        else if (hasSpecialCash)
            SelectPage(PAGE_CASH); 
    }

    /// <summary>
    /// This only sets the starting page, whereas GoToPage asks the scroll rect to move now.
    /// </summary>
    public void SelectPage(int index)
    {
        scrollSnapRect.startingPage = index;
    }

    public void GoToPage(int index)
    {
        scrollSnapRect.GoToPage(index);
    }

    /// <summary>
    /// Indices outside 0..PagesCount-1 are ignored. Locking the screen to one page also switches
    /// the VIP bar to informational mode.
    /// </summary>
    public void EnableOnlyOnePage(int page)
    {
        if (page >= scrollSnapRect.PagesCount || page < 0)
            return;

        scrollSnapRect.EnableOnlyOnePage(page);
        vipProgressBar.SetMode(VipProgressBarController.Mode.Informational);
    }

    private void UpdateScreen()
    {
        
        // Fallback path: the prize box page is loaded anyway, and the gamepad selection is set
        // without checking for a gamepad.
        if (this.IsNullOrInactive() || !inAppPurchaseManager.StoreInitialized)
        {
            pages[PAGE_PRIZEBOX].LoadProducts();
            UpdateGamepadSelected(pages[scrollSnapRect.CurrentPage].GetComponentInChildren<Selectable>());
            return;
        }

        // Tab highlighting runs before the pages load, so it reads the product list directly
        // instead of any page's result.
        HighlightAndSelectSpecialTab(productManager.InappProducts);
        for (int i = 0; i < pages.Count; i++)
        {
            pages[i].LoadProducts();
        }
        if(systemTools.IsGamepadPresent())
            UpdateGamepadSelected(pages[scrollSnapRect.CurrentPage].GetComponentInChildren<Selectable>());
    }
}
