using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// Statistics of the player's own car: besides the common ones, how the launch and each gear
/// shift were graded, wheel slip, engine failures and the race outcome.
/// </summary>
public class FullPlayerStatistics : FullStatistics {

	private readonly List<SwitchData> switchDataList = new List<SwitchData>();

	public List<SwitchData> SwitchDataList { get { return switchDataList; } }
	public int TotalSlipTicks { get; private set; }
	public bool EngineBlown { get; set; }
	public bool EngineStalled { get; set; }
	public float ReactionTime { get; set; }
	public bool Winner { get; set; }
	public bool Draw { get; set; }
	public float BestTime { get; set; }
	public float OldRecord { get; set; }
	public RaceAwards Awards { get; set; }
	public RaceAwardResult AwardResult { get; set; }
	public RealtimeBet RtmBetEntryFee { get; set; }
	public int RTMLeagueRatingBefore { get; set; }
	public int RTMLeagueRatingAfter { get; set; }
	public bool HasActiveRTMLeague { get; set; }
	public bool HasCompletedRTMLeague { get; set; }

	/// <summary>
	/// The time at each distance the car passed.
	/// </summary>
	public Dictionary<Distance, DistanceResult> DistanceData {
		get {
			var data = new Dictionary<Distance, DistanceResult>();
			foreach(Distance distance in System.Enum.GetValues(typeof(Distance))) {
				float time = GetDistanceTime(distance);
				if(time > 0) {
					data[distance] = new DistanceResult(time);
				}
			}
			return data;
		}
	}

	protected override void Init(CarRace car, EVTELIX.PlayerCars.PlayerCar playerCar, string name) {
		base.Init(car, playerCar, name);
		switchDataList.Clear();
		TotalSlipTicks = 0;
		EngineBlown = EngineStalled = Winner = Draw = false;
		ReactionTime = 0;
		BestTime = OldRecord = 0;
		Awards = null;
		AwardResult = null;
		RtmBetEntryFee = null;
		RTMLeagueRatingBefore = RTMLeagueRatingAfter = 0;
		HasActiveRTMLeague = HasCompletedRTMLeague = false;
	}

	public override void CarStart(float trackLength, float rpm, float optimalLaunchRpm, float optimalLaunchWidthInRpm) {
		base.CarStart(trackLength, rpm, optimalLaunchRpm, optimalLaunchWidthInRpm);
		switchDataList.Add(new SwitchData(SwitchType.START, RaceStartGrade, 0));
	}

	public void AddGearShift(Grade grade, int tick) {
		switchDataList.Add(new SwitchData(SwitchType.GEAR, grade, tick));
	}

	public void AddSlipTick() {
		TotalSlipTicks++;
	}

	/// <summary>
	/// The prizes that get a popup of their own after the race: coupons, car boosters and items won
	/// with the race award, and the funds of the additional award for the last race of a series.
	/// The race funds and consumables are shown on the result screen instead.
	/// </summary>
	public Dictionary<object, int> GetAllRewards() {
		var rewards = new Dictionary<object, int>();
		if(AwardResult != null) {
			if(AwardResult.__isset.raceAwardIncludingBonusResult) {
				AddPrize(rewards, AwardResult.RaceAwardIncludingBonusResult.CollectedPrize);
			}
			if(AwardResult.__isset.lastRaceAdditionalAwardResult && AwardResult.LastRaceAdditionalAwardResult.CollectedPrize != null) {
				var additional = AwardResult.LastRaceAdditionalAwardResult.CollectedPrize;
				AddPrize(rewards, additional);
				if(additional.Funds > 0) {
					rewards[new SpecialFundsReward()] = additional.Funds;
				}
			}
		} else if(Awards != null && Awards.CollectedInventoryItems != null) {
			foreach(var item in Awards.CollectedInventoryItems) {
				if(item.__isset.carBooster) {
					Add(rewards, item.CarBooster, item.Amount);
				} else if(item.IsBlueprint() || item.IsRedrawer() || item.IsUpgrader() || item.IsWildCard()) {
					rewards[new RewardPrize { InventoryItem = item }] = 1;
				}
			}
		}
		return rewards;
	}

	private static void AddPrize(Dictionary<object, int> rewards, Prize prize) {
		if(prize == null) {
			return;
		}
		if(prize.Coupons != null) {
			foreach(var coupon in prize.Coupons) {
				Add(rewards, coupon.Coupon, coupon.Amount);
			}
		}
		if(prize.CarBoosters != null) {
			foreach(var booster in prize.CarBoosters) {
				Add(rewards, booster.CarBooster, booster.Amount);
			}
		}
	}

	private static void Add(Dictionary<object, int> rewards, object key, int amount) {
		int current;
		rewards.TryGetValue(key, out current);
		rewards[key] = current + amount;
	}
}
