/*
 * Shows the final results of a car intro event from the profile's stored stats: title, completed
 * races, best time, rank, common rewards and a special wild-card prize. OnStart also stores the
 * event id in CarIntroFinalStatsShownId. ShowLeaderboard opens the leaderboard screen with the
 * same stored stats and no event model, so that screen takes its offline path.
 */
using UnityEngine;

using NguiLayouts;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class CarIntroResultController : NguiScreenController
{
	[Inject]
	private CarAssetManager carAssetManager;

	[SerializeField]
	private UILabel titleLabel;

	[SerializeField]
	private UILabel racesLabel;

	[SerializeField]
	private UILabel bestTimeLabel;

	[SerializeField]
	private UILabel rankLabel;

	[SerializeField]
	private GameObject rewardsGO;

	[SerializeField]
	private GameObject rewardsMoneyGO;

	[SerializeField]
	private UILabel rewardsMoneyLabel;

	[SerializeField]
	private GameObject rewardsBPGO;

	[SerializeField]
	private UILabel rewardsBPLabel;

	[SerializeField]
	private GameObject rewardsJokersGO;

	[SerializeField]
	private UILabel rewardsJokersLabel;

	[SerializeField]
	private GameObject rewardsCouponsGO;

	[SerializeField]
	private UILabel rewardsCouponsLabel;

	[SerializeField]
	private NguiLayout rewardsLayout;

	[SerializeField]
	private UILabel specialRewardsLabel;

	[SerializeField]
	private GameObject specialRewardsGO;

	[SerializeField]
	private NguiLayout prizesLayout;

	protected override void OnStart()
	{
		CarIntroStats carIntroResults = settings.Profile.CarIntroStats;

		settings.Profile.CrossSessionData.CarIntroFinalStatsShownId = carIntroResults.EventId;

		EVTELIX.Cars.Car car = settings.Cars[carIntroResults.CarId];
		titleLabel.text = "labelCarIntroIsFinished".Localize(car.ModelName);

		racesLabel.text = carIntroResults.CompletedRaces + "/" + carIntroResults.AllRaces;

		// BestRaceTime is in milliseconds; dividing by 1000 gives seconds in the default float
		// format, e.g. 65432 becomes 65.432.
		bestTimeLabel.text = (carIntroResults.BestRaceTime / 1000f).ToString();

		// A rank of zero or below shows N/A.
		rankLabel.text = carIntroResults.Rank <= 0 ? "N/A" : carIntroResults.Rank.ToString();

		// Show common rewards column

		if (carIntroResults.EventAwardStats != null)
		{
			rewardsGO.SetActive(true);

			// Each reward row is shown only for a positive amount, though its label is set either
			// way.
			rewardsMoneyGO.SetActive(carIntroResults.EventAwardStats.Funds > 0);
			rewardsMoneyLabel.text = carIntroResults.EventAwardStats.Funds.ToString();

			rewardsBPGO.SetActive(carIntroResults.EventAwardStats.Blueprints > 0);
			rewardsBPLabel.text = carIntroResults.EventAwardStats.Blueprints.ToString();

			rewardsJokersGO.SetActive(carIntroResults.EventAwardStats.WildCards > 0);
			rewardsJokersLabel.text = carIntroResults.EventAwardStats.WildCards.ToString();

			// Only customization coupons are counted; a null map or a missing key gives 0.
			int ccouponCount = carIntroResults.EventAwardStats.Coupons != null &&
				carIntroResults.EventAwardStats.Coupons.ContainsKey(Coupon.CUSTOMIZATION) ?
				carIntroResults.EventAwardStats.Coupons[Coupon.CUSTOMIZATION] : 0;

			rewardsCouponsGO.SetActive(ccouponCount > 0);
			rewardsCouponsLabel.text = ccouponCount.ToString();

			// Called only after all reward rows have been toggled.
			rewardsLayout.ForceExecute();
		}
		else
		{
			rewardsGO.SetActive(false);
		}

		if (carIntroResults.SpecialPrize != null && carIntroResults.SpecialPrize.WildCards != null)
		{
			specialRewardsGO.SetActive(true);
			specialRewardsLabel.text = carIntroResults.SpecialPrize.WildCards.Count.ToString();
		}
		else
		{
			specialRewardsGO.SetActive(false);
		}

		prizesLayout.ForceExecute();
	}

	public override void OnBackPressed()
	{
		CloseScreen();
	}

	public void ShowLeaderboard()
	{
		var leaderboardController = uiManager.Open<CarIntroLeaderboardController>();

		EVTELIX.Cars.Car car = settings.Cars[settings.Profile.CarIntroStats.CarId];
		// No EventModel is passed, so Init uses CarIntroStats. ForceCloseIfEventExpired is false,
		// and no countdown runs in that path anyway.
		var config = new RaceCarIntroPopupConfig
		{
			CarIntroStats = settings.Profile.CarIntroStats,
			ModelName = car.ModelName,
			ForceCloseIfEventExpired = false
		};

		leaderboardController.Init(config);
	}
}
