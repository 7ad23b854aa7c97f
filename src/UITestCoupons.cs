/*
 * UI tests for customization coupons and for coupon rewards in the car-introduction event. Each
 * test sets profile fields on the shared offline settings, loads a scene, presses named scene
 * objects and asserts label texts. Init swaps in a mock event manager and fixes prices so cart
 * totals are predictable. DoCustomPaint paints eight car details, and the cart tests check the
 * total with and without a coupon. The last test relies on the mock's rewritten car-introduction
 * event to show a coupon reward on the roadmap.
 */
using System.Collections;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

public class UITestCoupons : UITestWithRaces
{
	/// <summary>
	/// Shared by every test; each test writes the profile fields it depends on before loading a
	/// scene.
	/// </summary>
	private OfflineSettings settings;

	/// <summary>
	/// Installs MockGameEventManager and fixes prices: a customization coupon costs 25 premium, and
	/// every custom paint price of the current stock car becomes 10. The cart assertions below
	/// depend on these values. The cast throws InvalidCastException if Settings does not resolve to
	/// OfflineSettings.
	/// </summary>
	[UISetUp]
	public void Init()
	{
		DependencyInjector.ReplaceComponent<GameEventManager>(new MockGameEventManager());
		settings = (OfflineSettings)DependencyInjector.Resolve<Settings>();
		settings.AddPrice(network_commonConstants.COUPON_PRICELIST[Coupon.CUSTOMIZATION], new Price { PremiumAmount = 25 });
		foreach (var customPaintType in settings.Profile.PlayerCars.CurrentCar.StockCar.Customizations.CustomPaints.Values)
		{
			foreach (var price in customPaintType.Values)
			{
				price.PremiumAmount = 10;
			}
		}
	}

	[UITest]
	public IEnumerable CheckCustomizationCartWithoutCoupons()
	{
		settings.Profile.CustomizationCouponsCount = 0;
		yield return LoadScene(SceneName.Customization);
		yield return StartCoroutine(DoCustomPaint());
		yield return Press(TopPanelButtonCustom);
		yield return WaitScreenAppeared<VMCustomizationCart>();
		// 80 matches the eight details painted in DoCustomPaint at the 10 premium each set in
		// Init.
		yield return AssertLabel("Buttons/Button-Buy/Content/02-Label-TotalPrice", "80");
		// With zero coupons the count label is expected to be empty rather than "x0".
		yield return AssertLabel("Buttons/Button-UseCoupon/Content/Label-LeftCouponsCount", string.Empty);
		yield return WaitFor(new ObjectAppeared("Buttons/Button-Buy"));
		yield return WaitFor(new ObjectAppeared("Buttons/Button-Discard"));
		yield return Press("Buttons/Button-Discard");
		yield return WaitScreenAppeared<VMCustomizationMain>();
	}

	[UITest]
	public IEnumerable CheckCustomizationCartWithCoupons()
	{
		settings.Profile.CustomizationCouponsCount = 10;
		yield return LoadScene(SceneName.Customization);
		yield return StartCoroutine(DoCustomPaint());
		yield return Press(TopPanelButtonCustom);
		yield return WaitScreenAppeared<VMCustomizationCart>();
		yield return AssertLabel("Buttons/Button-Buy/Content/02-Label-TotalPrice", "80");
		yield return AssertLabel("Buttons/Button-UseCoupon/Content/Label-LeftCouponsCount", "x10");
		yield return WaitFor(new ObjectAppeared("Buttons/Button-UseCoupon"));
		yield return WaitFor(new ObjectAppeared("Buttons/Button-Buy"));
		yield return WaitFor(new ObjectAppeared("Buttons/Button-Discard"));
		// Using one coupon gives a discount of 25, the coupon price from Init. The total drops
		// from 80 to 55 and the count from x10 to x9.
		yield return Press("Buttons/Button-UseCoupon");
		yield return WaitFor(new ObjectAppeared("UI/DiscountInfo"));
		yield return AssertLabel("UI/DiscountInfo/Amount/DiscountAmount/02-Label-TotalDiscount", "25");
		yield return AssertLabel("Buttons/Button-Buy/Content/02-Label-TotalPrice", "55");
		yield return AssertLabel("Buttons/Button-UseCoupon/Content/Label-LeftCouponsCount", "x9");
		// Discarding the cart returns to the customization main screen without buying.
		yield return Press("Buttons/Button-Discard");
		yield return WaitScreenAppeared<VMCustomizationMain>();
	}

	[UITest]
	public IEnumerable BuyCustomizationsWithoutCoupons()
	{
		settings.Profile.Funds = 10000;
		settings.Profile.PremiumFunds = 1000;
		settings.Profile.CustomizationCouponsCount = 0;
		yield return LoadScene(SceneName.Customization);
		yield return StartCoroutine(DoCustomPaint());
		yield return Press(TopPanelButtonCustom);
		yield return WaitScreenAppeared<VMCustomizationCart>();
		yield return AssertLabel("Buttons/Button-Buy/Content/02-Label-TotalPrice", "80");
		yield return AssertLabel("Buttons/Button-UseCoupon/Content/Label-LeftCouponsCount", string.Empty);
		yield return WaitFor(new ObjectAppeared("Buttons/Button-Buy"));
		yield return WaitFor(new ObjectAppeared("Buttons/Button-Discard"));
		// With the funds set above, buying the full 80 leads to the lobby.
		yield return Press("Buttons/Button-Buy");
		yield return WaitScreenAppeared<LobbyScreen>();
	}

	[UITest]
	public IEnumerable BuyCustomizationsWithCoupons()
	{
		settings.Profile.Funds = 10000;
		settings.Profile.PremiumFunds = 1000;
		settings.Profile.CustomizationCouponsCount = 10;
		yield return LoadScene(SceneName.Customization);
		yield return StartCoroutine(DoCustomPaint());
		yield return Press(TopPanelButtonCustom);
		yield return WaitScreenAppeared<VMCustomizationCart>();
		yield return AssertLabel("Buttons/Button-Buy/Content/02-Label-TotalPrice", "80");
		yield return AssertLabel("Buttons/Button-UseCoupon/Content/Label-LeftCouponsCount", "x10");
		yield return WaitFor(new ObjectAppeared("Buttons/Button-UseCoupon"));
		yield return WaitFor(new ObjectAppeared("Buttons/Button-Buy"));
		yield return WaitFor(new ObjectAppeared("Buttons/Button-Discard"));
		yield return Press("Buttons/Button-UseCoupon");
		yield return WaitFor(new ObjectAppeared("UI/DiscountInfo"));
		yield return AssertLabel("UI/DiscountInfo/Amount/DiscountAmount/02-Label-TotalDiscount", "25");
		yield return AssertLabel("Buttons/Button-Buy/Content/02-Label-TotalPrice", "55");
		yield return AssertLabel("Buttons/Button-UseCoupon/Content/Label-LeftCouponsCount", "x9");
		// Buys at the discounted 55 and lands in the lobby.
		yield return Press("Buttons/Button-Buy");
		yield return WaitScreenAppeared<LobbyScreen>();
	}

	[UITest]
	public IEnumerable CouponShownAsStageRewardInCarIntroRoadmap()
	{
		settings.Profile.Funds = 10000;
		settings.Profile.PremiumFunds = 1000;
		settings.Profile.CustomizationCouponsCount = 0;
		// Marks the first wild-card help as already shown and records car introduction as the last
		// played event type. It also sets a manual distance on the car's car-introduction event.
		settings.Profile.CrossSessionData.CarIntroFirstWildCardHelpShown = true;
		settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventType.CAR_INTRODUCTION;
		settings.Profile.PlayerCars.CurrentCar.FindEventByType(global::EVTELIX.Network.Thrift.Model.EventType.CAR_INTRODUCTION).ManualDistance =
				Distance.DISTANCE_1_8;
		GameEventManager gameEventManager = DependencyInjector.Resolve<GameEventManager>();
		// Reloads events through the mock installed in Init, which injects the car-introduction
		// event with coupon awards.
		gameEventManager.LoadEventsForCurrentCar(null);

		yield return LoadScene(SceneName.Lobby);
		yield return WaitScreenAppeared<LobbyScreen>();
		yield return Press("NavigationButtons/Button-3");
		yield return Press("EventTile-CAR_INTRODUCTION");
		yield return WaitScreenAppeared<EventBriefingCarIntroductionController>();
		yield return Press("Button-Race");
		yield return WaitScreenAppeared<CarIntroRoadmapController>();

		yield return WaitFor(new ObjectAppeared("View-CarIntroRoadmap/Reward/CouponParent"));
		yield return WaitFor(new ObjectAppeared("View-CarIntroRoadmap/Reward/CouponParent/Element-NGUI-Item-Small-Coupon"));
		// x3 is the per-stage customization coupon count the mock puts in CouponAwards.
		yield return AssertLabel("View-CarIntroRoadmap/Reward/CouponParent/Element-NGUI-Item-Small-Coupon/Label-Count", "x3");
	}

	/// <summary>
	/// Opens custom paint, paints seven details, scrolls the details panel, paints the mirrors,
	/// then goes back and waits for the main customization screen.
	/// </summary>
	private IEnumerator DoCustomPaint()
	{
		yield return WaitScreenAppeared<VMCustomizationMain>();
		yield return StartCoroutine(OpenCustomPaint());
		// Each detail gets a distinct slider value, from 0.0 up to 0.7 in steps of 0.1.
		yield return StartCoroutine(PaintDetail("Button-01-All", 0.0f / 10.0f));
		yield return StartCoroutine(PaintDetail("Button-02-Doors", 1.0f / 10.0f));
		yield return StartCoroutine(PaintDetail("Button-03-Hood", 2.0f / 10.0f));
		yield return StartCoroutine(PaintDetail("Button-04-FrontBumper", 3.0f / 10.0f));
		yield return StartCoroutine(PaintDetail("Button-05-RearBumper", 4.0f / 10.0f));
		yield return StartCoroutine(PaintDetail("Button-06-Spoiler", 5.0f / 10.0f));
		yield return StartCoroutine(PaintDetail("Button-07-Trunk", 6.0f / 10.0f));
		// Moves the details scroll view 300 units along negative x, with y forced to 0, before the
		// eighth button is pressed.
		UIScrollView detailsPanel = GameObject.Find("DetailsPanel").GetComponent<UIScrollView>();
		Vector3 scrollPosition = 300 * Vector3.left;
		scrollPosition.y = 0.0f;
		detailsPanel.MoveRelative(scrollPosition);
		yield return StartCoroutine(PaintDetail("Button-08-Mirrors", 7.0f / 10.0f));

		yield return PressBack();
		yield return WaitScreenAppeared<VMCustomizationMain>();
	}

	private IEnumerator OpenCustomPaint()
	{
		yield return Press("Button-02-CustomPaint");
		yield return WaitScreenAppeared<VMCustomPaint>();
	}

	/// <summary>
	/// Presses the named button under DetailsPanel/Grid, then sets all three color sliders to the
	/// same value.
	/// </summary>
	private IEnumerator PaintDetail(string detailButtonName, float value)
	{
		yield return Press("DetailsPanel/Grid/" + detailButtonName);
		yield return WaitScreenAppeared<VMCustomPaint>();
		yield return StartCoroutine(SetColorPickerSliders(value));
	}

	private IEnumerator SetColorPickerSliders(float value)
	{
		// Each yield null waits one frame between slider changes.
		yield return null;
		//Покрашиваем цвет
		UISlider hueSlider = GameObject.Find(CustomizationColorPickerBarHue).GetComponent<UISlider>();
		hueSlider.value = value;
		yield return null;
		UISlider saturationSlider = GameObject.Find(CustomizationColorPickerBarSaturation).GetComponent<UISlider>();
		saturationSlider.value = value;
		yield return null;
		UISlider brightnessSlider = GameObject.Find(CustomizationColorPickerBarBrightness).GetComponent<UISlider>();
		brightnessSlider.value = value;

		// Only the slider values were assigned in code, so the brightness slider's onChangeByUser
		// handlers are run explicitly here.
		EventDelegate.Execute(brightnessSlider.onChangeByUser);
		yield return null;
	}

	/// <summary>
	/// Replaces event loading with offline events whose car-introduction event is rewritten for the
	/// roadmap test. The details go through responseHandler.SyncDetails, then the callback fires.
	/// </summary>
	public class MockGameEventManager : OfflineGameEventManager
	{
		protected override void LoadEvents(System.Action callback)
		{
			var playerCar = Settings.Profile.PlayerCars.CurrentCar;
			// Version is set one above the car's current sync version.
			var details = new ChallengeEventSyncDetails
			{
				Version = playerCar.ChallengeEventSyncVersion + 1,
				AllEvents = offlineModeManager.CreateThriftEvents()
			};
			// First throws InvalidOperationException if the offline events contain no
			// CAR_INTRODUCTION event.
			var ev = details.AllEvents.First(ev1 => ev1.Type == EventType.CAR_INTRODUCTION);

			// The event starts at race 0 of 50 and stage 0, with no participation cost.
			ev.Race = 0;
			ev.RaceCount = 50;
			ev.ParticipationCost = null;
			ev.CarIntroInfo = new CarIntroEventInfo
			{
				CurrentEventStage = 0,
				ParticipiantsCount = 42,
				PlayersFinishedStageCount = 3,
				Rank = 33,
			};
			// Stages 14, 29, 48 and 49 each award 3 customization coupons, matching
			// EventStagesNumbers set just below.
			ev.CouponAwards = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<Coupon, int>>()
			{
				{14, new System.Collections.Generic.Dictionary<Coupon, int>(){{Coupon.CUSTOMIZATION, 3}}},
				{29, new System.Collections.Generic.Dictionary<Coupon, int>(){{Coupon.CUSTOMIZATION, 3}}},
				{48, new System.Collections.Generic.Dictionary<Coupon, int>(){{Coupon.CUSTOMIZATION, 3}}},
				{49, new System.Collections.Generic.Dictionary<Coupon, int>(){{Coupon.CUSTOMIZATION, 3}}},
			};

			// The next resync is one hour after the local current time.
			ev.ResyncEventTimestamp = DateUtils.ToUnixTimestamp(System.DateTime.Now + new System.TimeSpan(1, 0, 0));
			ev.EventStagesNumbers = new System.Collections.Generic.List<int>() { 14, 29, 48, 49 };

			// Hands the built details to the response handler for the current car before notifying
			// the caller.
			responseHandler.SyncDetails(playerCar.Id, details);
			callback.Fire();
		}
	}

}
