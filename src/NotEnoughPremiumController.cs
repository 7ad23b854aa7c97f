/*
 * Popup that closes and opens the premium screen on its Money page, then fires OnPremiumOpen and
 * forwards the screen's closing to OnPremiumClosed.
 */
using System;

public class NotEnoughPremiumController : NguiScreenController
{
	public Action OnPremiumClosed;
	public Action OnPremiumOpen;
	public Action OnCancel;

	public override void OnBackPressed()
	{
		CloseScreen(OnCancel);
	}

	public void Init(Action shop = null, Action cancel = null)
	{
		OnPremiumOpen = shop;
		OnCancel = cancel;
	}

	public void OnShopPressed()
	{
		CloseScreen(LaunchPremium);
	}

	private void LaunchPremium()
	{
		PremiumScreen screen = uiManager.Open<PremiumScreen>(null, true);
		// The work waits until the screen is shown. OnPremiumClosed is read at that moment, not
		// when the button is pressed.
		screen.OnShown += () =>
		{
			screen.EnableOnlyOnePage(PremiumPage.Money);
			screen.OnClosed += OnPremiumClosed;
			OnPremiumOpen.Fire();
		};
	}
}
