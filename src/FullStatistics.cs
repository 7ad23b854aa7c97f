using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Profile = EVTELIX.Profile;
using UnityEngine;

/// <summary>
/// Statistics of one car in a drag race: who drives it, its launch, top speed, times to 60 and
/// 100 mph, times at the sub-distances and the finish time.
/// </summary>
public class FullStatistics : MonoBehaviour {

	private const float MPH60_IN_KMH = 96.56064f;
	private const float MPH100_IN_KMH = 160.9344f;

	private readonly Dictionary<Distance, float> distanceTimes = new Dictionary<Distance, float>();
	protected CarRace Car;
	private float trackLength;
	private bool started;
	private SpecialAppearance specialAppearance;

	public string Name { get; protected set; }
	public long PlayerId { get; protected set; }
	public PlayerCar PlayerCar { get; protected set; }
	public bool HiddenProfile { get; protected set; }
	public string FacebookId { get; protected set; }
	public string GoogleId { get; protected set; }
	public string GravatarId { get; protected set; }
	public bool HasSpecialAppearance { get; private set; }

	public SpecialAppearance SpecialAppearance {
		get { return specialAppearance; }
		set {
			specialAppearance = value;
			HasSpecialAppearance = true;
		}
	}

	public int Rating { get; set; }
	public int PreviousRating { get; set; }
	public float Time { get; set; }
	public bool DNF { get; set; }
	/// <summary>
	/// In km/h when the options are metric, in mph otherwise.
	/// </summary>
	public float TopSpeed { get; set; }
	public float Time60 { get; set; }
	public float Time100 { get; set; }
	public Distance RaceDistance { get; protected set; }
	public Grade RaceStartGrade { get; protected set; }

	public void InitPlayer(CarRace car, PlayerCar playerCar, Profile profile) {
		Init(car, playerCar, profile.Username);
		PlayerId = profile.Id;
		HiddenProfile = profile.IsHidden;
		FacebookId = profile.FacebookId;
		GoogleId = profile.GoogleId;
		GravatarId = profile.GravatarId;
	}

	public void InitOpponent(CarRace car, PlayerCar playerCar, string name, Opponent opponent) {
		Init(car, playerCar, name);
		if(opponent == null) {
			return;
		}
		PlayerId = opponent.Id;
		HiddenProfile = opponent.HiddenProfile;
		FacebookId = opponent.FacebookId;
		GoogleId = opponent.GoogleId;
		GravatarId = opponent.GravatarId;
	}

	public void InitTestDrive(CarRace car, PlayerCar playerCar, string name) {
		Init(car, playerCar, name);
	}

	protected virtual void Init(CarRace car, PlayerCar playerCar, string name) {
		Car = car;
		PlayerCar = playerCar;
		Name = name;
		started = false;
		distanceTimes.Clear();
		TopSpeed = Time60 = Time100 = Time = 0;
		DNF = false;
	}

	/// <summary>
	/// Called on the start tick with the length of the track and the launch rpm.
	/// </summary>
	public virtual void CarStart(float trackLength, float rpm, float optimalLaunchRpm, float optimalLaunchWidthInRpm) {
		this.trackLength = trackLength;
		RaceDistance = ClosestDistance(trackLength);
		RaceStartGrade = StatisticsUtils.CalculateRpmGrade(rpm, optimalLaunchRpm, optimalLaunchWidthInRpm);
		started = true;
	}

	/// <summary>
	/// Called each physics tick after the start with the distance covered and the grade of the last shift;
	/// until the finish the race time is the time so far, which a race that records the finish replaces.
	/// </summary>
	public virtual void UpdateStatistics(float position, Grade shiftGrade, int ticks, bool finished) {
		if(!started || finished || ticks <= 0 || Car == null) {
			return;
		}
		float time = ticks * UnityEngine.Time.fixedDeltaTime;
		Time = time;
		float kmh = Car.SpeedKMH;
		float speed = Options.IsMetric ? kmh : (float)(kmh / CarCalculator.MPHtoKMH(1));
		if(speed > TopSpeed) {
			TopSpeed = speed;
		}
		if(Time60 <= 0 && kmh >= MPH60_IN_KMH) {
			Time60 = time;
		}
		if(Time100 <= 0 && kmh >= MPH100_IN_KMH) {
			Time100 = time;
		}
		foreach(Distance distance in System.Enum.GetValues(typeof(Distance))) {
			float length = distance.ToValue();
			if(length > 0 && length <= trackLength && position >= length && !distanceTimes.ContainsKey(distance)) {
				distanceTimes[distance] = time;
			}
		}
	}

	public virtual void CarFinish(float time) {
		Time = time;
		if(!distanceTimes.ContainsKey(RaceDistance)) {
			distanceTimes[RaceDistance] = time;
		}
	}

	public float GetDistanceTime(Distance distance) {
		float time;
		return distanceTimes.TryGetValue(distance, out time) ? time : 0f;
	}

	public void SetDistanceTime(Distance distance, float time) {
		distanceTimes[distance] = time;
	}

	private static Distance ClosestDistance(float length) {
		Distance best = Distance.DISTANCE_0;
		foreach(Distance distance in System.Enum.GetValues(typeof(Distance))) {
			if(Mathf.Abs(distance.ToValue() - length) < Mathf.Abs(best.ToValue() - length)) {
				best = distance;
			}
		}
		return best;
	}
}
