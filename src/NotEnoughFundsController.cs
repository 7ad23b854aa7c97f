/*
 * Popup that sends the user to the premium screen's Premium page and then fires the shop callback.
 * Back closes the popup with the cancel callback.
 */
using System;
using UnityEngine;

public class NotEnoughFundsController : ViewModelWithContextAbstract
{
	private Action onShop;
	private Action onCancel;

	public override void OnBackPressed()
	{
		CloseScreen(onCancel);
	}

	public void Init(Action shop = null, Action cancel = null)
	{
		onShop = shop;
		onCancel = cancel;
	}

	public void OnShopPressed()
	{
		CloseScreen(OnScreenClosed);
	}

    private void OnScreenClosed()
    {
        var premiumScreen = uiManager.GetScreen<PremiumScreen>();
        if (premiumScreen == null)
        {
            premiumScreen = uiManager.Open<PremiumScreen>(null, false);
        }

        // If the screen is already shown, the page and callback apply right away. The OnShown
        // handler below also runs them on every later show.
        if (premiumScreen.Shown)
        {
            premiumScreen.EnableOnlyOnePage(PremiumPage.Premium);
            onShop.Fire();
        }

        premiumScreen.OnShown += () =>
        {
            premiumScreen.EnableOnlyOnePage(PremiumPage.Premium);
            onShop.Fire();
        };
    }
}
