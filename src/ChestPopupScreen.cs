/*
 * Shows the details screen for a prize box offered for purchase and handles buying it with premium
 * currency. Init stores the box and purchase source and fills the header, the four info pages, the
 * upgrade panel for the box tier, the image and the price. BuyPrizeBox locks input, checks funds,
 * and then either opens the not-enough-premium screen or asks PrizeBoxManager to buy the box. On
 * success it opens the first closed box and closes this screen, passing the input lock along.
 */
using EVTELIX.Network.Thrift.Model;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChestPopupScreen : ScreenController
{
    [Inject]
    private UIAssetManager uiAssetManager;
    [Inject]
    private SpriteManager spriteManager;
    [Inject]
    private PrizeBoxManager prizeBoxManager;

    [SerializeField]
    public Text chestPrice;
    [SerializeField]
    public Image prizeBoxImage;
    [SerializeField]
    private Text screen1_1Text;
    [SerializeField]
    private Text screen1_2Text;
    [SerializeField]
    private Text screen2_1Text;
    [SerializeField]
    private Text screen2_2Text;
    [SerializeField]
    private Text screen3_1Text;
    [SerializeField]
    private Text screen3_2Text;
    [SerializeField]
    private Text screen4_1Text;
    [SerializeField]
    private Text screen4_2Text;
    [SerializeField]
    private Text headerText;
    [SerializeField]
    private GameObject basicPackUpgradesGO;
    [SerializeField]
    private GameObject proPackUpgradesGO;
    [SerializeField]
    private GameObject elitePackUpgradesGO;

    private PurchasePrizeBox prizeBox;
    private PurchaseSource source;
    private UIManager.InputLock inputLock;

    protected override void OnStart()
    {
    }

    /// <summary>
    /// Turns the enum name into capitalized form, for example ELITE becomes "Elite", which is the
    /// form the label keys expect.
    /// </summary>
    public static string GetPrizeBoxName(PurchasePrizeBox box)
    {
        var typeName = box.Type.ToString();
        return typeName.Substring(0, 1).ToUpper() + typeName.Substring(1).ToLower();
    }

    public static string GetPrizeBoxNameLocalized(PurchasePrizeBox box)
    {
        return GetPrizeBoxNameLocalized(GetPrizeBoxName(box));
    }

    public static string GetPrizeBoxNameLocalized(string boxname)
    {
        return ("labelCrateName" + boxname).Localize();
    }

    /// <summary>
    /// Init must run before BuyPrizeBox, which reads the stored box and source.
    /// </summary>
    public void Init(PurchasePrizeBox prizeBox, PurchaseSource source)
    {
        this.prizeBox = prizeBox;
        this.source = source;

        GameObject upgradesUi = null;

        switch (prizeBox.Type)
        {
            case PrizeBoxType.BASIC:
                upgradesUi = basicPackUpgradesGO;
                break;
            case PrizeBoxType.PRO:
                upgradesUi = proPackUpgradesGO;
                break;
            case PrizeBoxType.ELITE:
                upgradesUi = elitePackUpgradesGO;
                break;
        }

        var prizeBoxName = GetPrizeBoxName(prizeBox);
        SetPagesLabels(prizeBoxName);
        headerText.text = GetPrizeBoxNameLocalized(prizeBoxName);

        // Only BASIC, PRO and ELITE have an upgrades panel; any other type shows none.
        if (upgradesUi != null){
            upgradesUi.SetActive(true);
        }

        prizeBoxImage.sprite = spriteManager.GetPrizeboxBackground(prizeBox.Type);
        chestPrice.text = prizeBox.Price.PremiumAmount.ToString();
    }

    public void BuyPrizeBox()
    {
    	PurchasePrizeBox();
    }

    /// <summary>
    /// The lock taken here is released by the not-enough-funds screen's callback, or handed on
    /// after a successful purchase.
    /// </summary>
    private void PurchasePrizeBox()
    {
        inputLock = uiManager.LockInput();

        if (!prizeBox.Price.IsEnoughPremiumFunds(settings.Profile))
        {
            uiManager.Open<NotEnoughPremiumController>(inputLock.Unlock);
        }
        else
        {            
            // The success lambda passes the same lock on to OnPurchasePrizeBoxSuccess.
            prizeBoxManager.PurchasePrizeBox(prizeBox, source, () => OnPurchasePrizeBoxSuccess(inputLock), null);
        }
    }

    /// <summary>
    /// Each key embeds the box name. For example, "Elite" gives "labelBoxNameEliteMoneyTitle".
    /// </summary>
    public void SetPagesLabels(string prizeBoxName)
    {
        screen1_1Text.text = string.Format("labelBoxName{0}MoneyTitle", prizeBoxName).Localize();
        screen1_2Text.text = string.Format("labelBoxName{0}MoneyDescr", prizeBoxName).Localize();

        screen2_1Text.text = string.Format("labelBoxName{0}ConsTitle", prizeBoxName).Localize();
        screen2_2Text.text = string.Format("labelBoxName{0}ConsDescr", prizeBoxName).Localize();

        screen3_1Text.text = string.Format("labelBoxName{0}CardsTitle", prizeBoxName).Localize();
        screen3_2Text.text = string.Format("labelBoxName{0}CardsDescr", prizeBoxName).Localize();

        screen4_1Text.text = string.Format("labelBoxName{0}SpinTitle", prizeBoxName).Localize();
        screen4_2Text.text = string.Format("labelBoxName{0}SpinDescr", prizeBoxName).Localize();
    }

    /// <summary>
    /// Opens the first closed prize box with the lock and closes this screen as that call's
    /// callback.
    /// </summary>
    private void OnPurchasePrizeBoxSuccess(UIManager.InputLock iLock)
    {
        prizeBoxManager.OpenFirstClosedPrizeBox(false, CloseScreen, iLock);
    }
}
