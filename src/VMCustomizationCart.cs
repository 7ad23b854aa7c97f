/*
 * Shows the customization cart: the actions list, the total premium price, coupons and the buy or
 * discard controls. Each change to coupons or actions calls UpdateCost, which redraws prices and
 * moves the list's bottom anchor to make room for the discount panel. Buying checks premium funds
 * and then hands purchase to the customization manager, which reloads the garage or lobby on
 * success and restarts the screen on error. The screen size handler is added on start and removed
 * on close.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using UnityEngine;
using UnityEngine.UI;

public class VMCustomizationCart : NguiScreenController
{
    [Inject]
    private CarAssetManager carAssetManager;
    [Inject]
    private CarPictureRenderer carPictureRenderer;
    [Inject]
    private CustomizationManager customizationManager;
    [Inject]
    private ApplicationEventDispatcher eventDispatcher;

    [SerializeField]
    private NoBindingButton useCouponButton;
    [SerializeField]
    private UILabel leftCouponsCountLabel;
    [SerializeField]
    private NguiLayouts.NguiLayout couponsButtonLayout;

    [SerializeField]
    private GameObject buttonBuyGO;
    [SerializeField]
    private UILabel totalPriceLabel;
    [SerializeField]
    private NguiLayouts.NguiLayout buyButtonLayout;
    [SerializeField]
    private GameObject buttonBuyFreeGO;
    
    [SerializeField]
    private UIWidget actionsListContainerWidget;

    [SerializeField]
    private CustomizationCartListSubcontroller cartList;

    [SerializeField]
    private GameObject discountInfoGO;
    [SerializeField]
    private UILabel usedCouponsCountLabel;
    [SerializeField]
    private UILabel discountTotalLabel; 

    protected override void OnStart()
    {
        UpdateCost();
        cartList.Refill();
        eventDispatcher.OnScreenSizeChanged += OnScreenSizeChanged;
    }

    private void UpdateCost()
    {
        var totalPrice = customizationManager.GetTotalActionsPrice().PremiumAmount;
        // A zero total shows the free buy button instead of the priced one.
        buttonBuyGO.SetActive(totalPrice > 0);
        buttonBuyFreeGO.SetActive(totalPrice == 0);
        totalPriceLabel.text = totalPrice.ToString("0");
        buyButtonLayout.ForceExecute();

        useCouponButton.SetEnabled(totalPrice > 0 && customizationManager.CouponsLeft > 0);

        // The count is shown only above one, e.g. 3 coupons left gives "x3" and 1 gives an empty
        // label.
        leftCouponsCountLabel.text = customizationManager.CouponsLeft > 1 ? "x" + customizationManager.CouponsLeft.ToString("0") : string.Empty;
        couponsButtonLayout.ForceExecute();

        // Show used coupons
        discountInfoGO.SetActive(customizationManager.CouponsUsed > 0);
        if (customizationManager.CouponsUsed > 0)
        {
            usedCouponsCountLabel.text = customizationManager.CouponsUsed > 1 ? "x" + customizationManager.CouponsUsed : string.Empty;
            discountTotalLabel.text = customizationManager.UsedCouponsDiscount.PremiumAmount.ToString("0");
        }
            
        // The list's bottom anchor is raised by 110 while the discount panel is shown and is 0
        // otherwise.
        var bottomOffset = customizationManager.CouponsUsed > 0 ? 110 : 0;
        // When the offset is unchanged the anchors are not reset, and the list's scroll position
        // is kept.
        if (actionsListContainerWidget.bottomAnchor.absolute.Equals(bottomOffset)) return;
        actionsListContainerWidget.bottomAnchor.Set(0, bottomOffset);
        actionsListContainerWidget.UpdateAnchors();
        cartList.ResetScrollView();
    }

    protected override void OnClose()
    {
        eventDispatcher.OnScreenSizeChanged -= OnScreenSizeChanged;
    }

    public override void OnBackPressed()
    {
        customizationManager.SaveDraft();
        CloseScreen(() => uiManager.Open<VMCustomizationMain>());
    }

    private void OnScreenSizeChanged()
    {
        if (this.IsNullOrInactive() || cartList == null)
            return;
        cartList.Refill();
    }

    public void UseCoupon()
    {
        customizationManager.UseCoupon();
        UpdateCost();
    }

    public void DiscardAllUsedCoupons()
    {
        customizationManager.DiscardUsedCoupons();
        UpdateCost();
    }

    public void Buy()
    {
        // The funds check runs before purchase; a shortfall opens the not-enough-premium screen
        // and leaves the cart untouched.
        if (!customizationManager.GetTotalActionsPrice().IsEnoughPremiumFunds(settings.Profile))
        {
            uiManager.Open<NotEnoughPremiumController>();
            return;
        }
        customizationManager.PurchaseAndStop(OnPurchaseSuccess, OnPurchaseError);
    }

    public void Discard()
    {
        // Passes true, unlike the false used on the main screen's back path.
        customizationManager.RestoreTotalAndStop(true);
        CloseScreen(() => uiManager.Open<VMCustomizationMain>());
    }

    public void DeleteAction(CustomizationAction customizationAction)
    {
        customizationManager.DeleteAction(customizationAction);
        UpdateCost();
        cartList.Refill();

        // Removing the last action leaves nothing to buy, so the cart closes back to the main
        // customization screen.
        if (customizationManager.ActionsCount == 0)
            CloseScreen(() => uiManager.Open<VMCustomizationMain>());
    }

    private void OnPurchaseSuccess()
    {
        // The current car's cached thumbnail and the garage background are cleared before the next
        // scene loads.
        carAssetManager.ClearThumbnail(settings.Profile.PlayerCars.CurrentCar.Id);
        carAssetManager.ClearGarageBackground();
        // The static BackToGarage flag picks the garage or the lobby and is reset to false once
        // the garage scene has loaded.
        if (VMCustomizationMain.BackToGarage)
        {
            uiManager.LoadScene<GarageScreen>(SceneName.Garage, scr => VMCustomizationMain.BackToGarage = false);
        }
        else
        {
            uiManager.LoadScene(SceneName.Lobby);
        }
    }

    private void OnPurchaseError()
    {
        // Start runs at once when the screen is shown, otherwise when OnShown next fires.
        if (Shown)
        {
            Start();
        }
        else
        {
            OnShown += Start;
        }
    }
}
