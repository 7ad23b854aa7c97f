/*
 * On activation, closes and, when Init supplied a non-null list, opens the product list popup with
 * a ProductListSubscriptions component initialised on it. Cancel only closes.
 */
using EVTELIX.Network.Thrift.Model;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SubscriptionPopupScreen : PlanimatedScreen
{
    [Inject]
    private MemoryCleaner memoryCleaner;

	[Inject]
	private InAppPurchaseManager inAppPurchaseManager;

	private List<InAppProductInfo> subscriptions;

	public void Init(List<InAppProductInfo> subscriptions)
	{
		this.subscriptions = subscriptions;
	}

	public void OnActivatePressed()
	{
		CloseScreen(() => 
		{
			// Only whether the list is non-null matters; its contents are not passed on.
			if (subscriptions != null)
			{
				var productListScreen = uiManager.Open<ProductListPopupScreen>();
				productListScreen.gameObject.AddComponent<ProductListSubscriptions>().Init(productListScreen);
			}
		});
	}


    public void OnCancelPressed()
    {
        CloseScreen();
    }
}
