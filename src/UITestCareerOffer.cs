/*
 * Tests the career special offer shown in the shop. Init adds a career offer to the profile, sets
 * up the store and changes the matched product's discount. Each test then loads the shop scene and
 * checks the offer screen's prices, goes through a failed and then a successful purchase, declines
 * the offer, or removes the offer and confirms that the shop still opens.
 */
using System.Collections;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine.UI;
using EVTELIX.Network.Thrift;
using UnityEngine;

public class UITestCareerOffer : UITestGenericFunctions
{

	[UISetUp]
	public override void Init()
	{
		base.Init();
		// Deletes this offer's stored PlayerPrefs entry so that a value saved by an earlier run
		// does not change how the offer is shown.
		PlayerPrefs.DeleteKey("CareerOffer_CareerOfferTest");
		PlayerPrefs.Save();

		settings.Profile.SpecialOffers.Add(new SpecialOffer
		{
			Id = "CareerOfferTest",
			Type = OfferType.CAREER,
			ExpirationTime = settings.CurrentServerTimestamp + 300,
			InAppPurchaseOffer = new InAppPurchaseOffer
			{
				ProductIds = new List<string> { "nno.careeroffer2" }
			}
		});
		// Looks up the product by the same SKU as the offer, initializes the store, and then sets
		// its discount.
		var prod = settings.Profile.PurchaseProducts.Products.Find(p => p.Sku == "nno.careeroffer2");
		DependencyInjector.Resolve<InAppPurchaseManager>().InitializeStore(null);
		prod.PrizeDiscountPercent = 20000;
	}

	[UITest]
	public IEnumerable CheckOfferUI()
	{
		// The offer screen opens by itself on top of the shop, without any press.
		yield return LoadScene(SceneName.Shop);

		yield return WaitScreenAppeared<CareerOfferScreen>();

		yield return AssertLabel("Price/NewPrice", "1990.0");
		yield return AssertLabel("Price/OldPrice", "ILR 2487.50");

		yield return WaitVisible("Bonus/Element-RewardMini(Clone)", true);

		var imageGO = GameObject.Find("Content/Art/car");
		var image = imageGO.GetComponent<Image>();
	}

	[UITest]
	public IEnumerable AcceptCareerOffer()
	{
		yield return LoadScene(SceneName.Shop);

		yield return WaitScreenAppeared<CarShopScreen>();
		yield return WaitScreenAppeared<CareerOfferScreen>();

		var offlinePurchase = DependencyInjector.Resolve<InAppPurchaseManager>() as OfflineInAppPurchaseManager;

		// The first purchase is made to fail and the second to succeed. An alert appears in both
		// cases and is dismissed.
		offlinePurchase.FailPurchase = true;
		yield return Press("Screen-CareerOffer/Content");
		yield return WaitFor(new ObjectAppeared<Alert>());
		yield return Press(AlertOk);

		offlinePurchase.FailPurchase = false;
		yield return Press("Screen-CareerOffer/Content");
		yield return WaitFor(new ObjectAppeared<Alert>());
		yield return Press(AlertOk);

		yield return new WaitForSeconds(1f);
		// Input is forced on after a one-second pause. The test then waits for the Garage scene
		// and claims the reward popup.
		InputWrapper.anyInput = true;

		yield return WaitFor(new SceneLoaded(SceneName.Garage));

		yield return WaitScreenAppeared<RewardPopupScreen>();
		var claimReward = GameObject.FindObjectOfType<RewardPopupScreen>().GetComponent<UnityEngine.UI.Button>();
		yield return Press(claimReward);
	}

	[UITest]
	public IEnumerable DeclineCareerOffer()
	{
		yield return LoadScene(SceneName.Shop);

		yield return WaitScreenAppeared<CarShopScreen>();

		yield return WaitScreenAppeared<CareerOfferScreen>();
		// Backs out of the offer and the shop, then reopens the car dealer and gives the offer
		// five seconds to show again.
		yield return Press(TopPanelButtonBack);

		yield return WaitScreenAppeared<CarShopScreen>();


		yield return Press(TopPanelButtonBack);

		yield return WaitScreenAppeared<LobbyScreen>();

		yield return Press("NavigationButtons/Button-2");

		yield return Press("Tile-CarsDealer");
		yield return WaitScreenAppeared<CarShopScreen>();

		yield return new WaitForSeconds(5f);
		var careerScreen = uiManager.GetScreen<CareerOfferScreen>();
	}

	[UITest]
	public IEnumerable NoProductInMarket()
	{
		// Removes the first active career offer, if there is one, so the shop loads with no career
		// offer.
		var offer = settings.Profile.SpecialOffers.Find(o => o.Type == OfferType.CAREER && o.ExpirationTime > settings.CurrentServerTimestamp);
		if(offer != null)
		{
			settings.Profile.SpecialOffers.Remove(offer);
		}

		yield return LoadScene(SceneName.Shop);

		yield return WaitScreenAppeared<CarShopScreen>();

		yield return new WaitForSeconds(5f);
		var careerScreen = uiManager.GetScreen<CareerOfferScreen>();
		yield return PressBack();
	}
}
