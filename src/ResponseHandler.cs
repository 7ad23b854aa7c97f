/*
 * Applies a Thrift response to local state by reflection: for each field flagged set in the
 * response's __isset, it calls the method of this class with that name, ignoring case, filling
 * arguments from the response, the request and the failure callback. Handlers returning bool
 * report success, and Handle returns false if any returns false or anything throws. PostConstruct
 * must run first to cache the method list.
 */
using System;
using System.Linq;
using System.Reflection;
using Thrift;
using Thrift.Protocol;

public class ResponseHandler
{
	#region Attributes

	[Inject]
	private EVTELIX.Settings settings;

	[Inject]
	private SeasonManager seasonManager;

	[Inject]
	private ApplicationEventDispatcher eventDispatcher;

	#endregion

	#region Members

	private MethodInfo[] handlerMethods;

	#endregion

	#region Functionality

	private void PostConstruct()
	{
		handlerMethods = GetType().GetMethods(BindingFlags.Public
				| BindingFlags.NonPublic
				| BindingFlags.Instance);
	}

	/// <summary>
	/// Returns true when the response has no __isset field. Among same-named handlers the one
	/// taking the exact response type wins, so a LoginResponse's error field goes to
	/// Error(LoginResponse, ...) rather than Error(ResponseError, ...). Void handlers leave the
	/// result unchanged; after an exception later fields are skipped and onFailure receives it.
	/// </summary>
	public bool Handle(TBase request, TBase response, Action<Exception> onFailure)
	{
		var ok = true;

		try
		{
			var responseType = response.GetType();
			var isset = responseType.GetField("__isset");
			if (isset == null) return true;
			var issetObj = isset.GetValue(response);
			var responseFields = issetObj.GetType().GetFields();

			// When a reply carries both playerCars and profile, the fields are sorted by name so
			// "playerCars" runs before "profile", whose lastUsedPlayerCarId picks from the fresh cars.
			if (responseFields.Any(fi => fi.Name.ToLower().Equals("playercars")))
			{
				if (responseFields.Any(fi => fi.Name.ToLower().Equals("profile")))
				{
					Array.Sort(responseFields, (fi1, fi2) => string.Compare(fi1.Name, fi2.Name, StringComparison.OrdinalIgnoreCase));
				}
			}

			var requestProperties = request.GetType().GetProperties(
				BindingFlags.Instance | BindingFlags.Public);
			var responseProperties = responseType.GetProperties(
				BindingFlags.Instance | BindingFlags.Public);

			foreach (var f in responseFields)
			{
				if ((bool)f.GetValue(issetObj) == false) continue;

				var methods = handlerMethods.Where(x => x.Name.ToLower() == f.Name.ToLower()).ToArray();
				var m = methods.FirstOrDefault(x => x.GetParameters().Any(z => z.ParameterType == responseType))
					?? methods.FirstOrDefault();
				if (m == null) continue;
				var result = Invoke(m, request, requestProperties, response, responseProperties, onFailure);
				if (result != null)
					ok = ok && (bool)result;
			}
		}
		catch (Exception e)
		{
			ok = false;
			Log.Exception(e);
			onFailure.Fire(e);
		}

		return ok;
	}

	/// <summary>
	/// Each parameter is filled, in order, from the response itself by exact type, a response
	/// property with the same type and name ignoring case, the same kind of request property, or
	/// onFailure by exact delegate type; otherwise null. Only a bool return is passed back.
	/// </summary>
	private bool? Invoke(MethodInfo m, TBase request, PropertyInfo[] requestProperties, TBase response, PropertyInfo[] responseProperties, Action<Exception> onFailure)
	{
		var parameters = m.GetParameters();
		var values = new object[parameters.Length];

		for (var k = 0; k < parameters.Length; k++)
		{
			object value = null;
			var param = parameters[k];

			if (param.ParameterType == response.GetType())
			{
				value = response;
			}

			if (value == null)
			{
				value = GetValue(response, responseProperties, param);
			}

			if (value == null)
			{
				value = GetValue(request, requestProperties, param);
			}

			if (value == null && param.ParameterType == onFailure.GetType())
			{
				value = onFailure;
			}

			values[k] = value;
		}

		var result = m.Invoke(this, values);

		return result as bool?;
	}

	private object GetValue(object obj, PropertyInfo[] properties, ParameterInfo param)
	{
		var pi = properties.FirstOrDefault(p => p.PropertyType == param.ParameterType
			&& string.Equals(p.Name, param.Name, StringComparison.InvariantCultureIgnoreCase));
		return pi == null ? null : pi.GetValue(obj, null);
	}


	/// <summary>
	/// Listeners get the old and incoming profile before the merge and the merged one after; the
	/// current car changes only when the reply sets lastUsedPlayerCarId, looked up in the
	/// already-updated car list.
	/// </summary>
	public void Profile(EVTELIX.Network.Thrift.Model.Profile profile)
	{
		if (profile == null) return;
		eventDispatcher.FireBeforeProfileUpdate(settings.Profile, profile);

		settings.Profile.Update(profile);

		if (profile.__isset.lastUsedPlayerCarId)
		{
			settings.Profile.PlayerCars.CurrentCar = settings.Profile.PlayerCars[profile.LastUsedPlayerCarId];
		}

		eventDispatcher.FireOnProfileUpdate(settings.Profile);
	}

	private void PlayerCarModifications(EVTELIX.Network.Thrift.Model.PlayerCarModifications playerCarModifications, EVTELIX.Network.Thrift.Model.RaceDetails raceDetails)
	{
		settings.Profile.PlayerCars.Update(playerCarModifications, raceDetails);
	}

	public void PurchaseProducts(EVTELIX.Network.Thrift.Model.PurchaseProducts purchaseProducts)
	{
		settings.Profile.PurchaseProducts = purchaseProducts;
	}

	/// <summary>
	/// Fires the profile-updated event too, since the car list lives in the profile.
	/// </summary>
	public void PlayerCars(EVTELIX.Network.Thrift.Model.PlayerCars playerCars)
	{
		settings.Profile.PlayerCars.Update(playerCars);
		eventDispatcher.FireOnProfileUpdate(settings.Profile);
	}

	private void Cars(EVTELIX.Network.Thrift.Model.Cars cars)
	{
		if (cars != null)
			settings.Cars.Update(cars);
	}

	private void Config(EVTELIX.Network.Thrift.Model.Config config)
	{
		if (config != null) settings.Config.Update(config);
	}

	/// <summary>
	/// playerCarId comes from a long PlayerCarId property on the response, else on the request.
	/// Stats are copied only for flags set in the sync details, before the car itself is updated
	/// and the sync event fired.
	/// </summary>
	public void SyncDetails(long playerCarId, EVTELIX.Network.Thrift.Model.ChallengeEventSyncDetails syncDetails)
	{
		var playerCar = settings.Profile.PlayerCars[playerCarId];

		if (syncDetails.__isset.carIntroFinalStats)
		{
			settings.Profile.CarIntroStats = syncDetails.CarIntroFinalStats;
		}

		if (syncDetails.__isset.shortTermLeaderboardFinalStats)
		{
			settings.Profile.ShortTermStats = syncDetails.ShortTermLeaderboardFinalStats;
		}

		if (syncDetails.__isset.leagueLeaderboardStats)
		{
			settings.Profile.LeagueLeaderboardStats = syncDetails.LeagueLeaderboardStats;
		}
		playerCar.Update(syncDetails);
		eventDispatcher.FireOnGameEventsSync(playerCar, syncDetails);
	}

	private void Career(EVTELIX.Network.Thrift.Model.Career career)
	{
		settings.Profile.Career = career;
	}

	private void RatingLadder(EVTELIX.Network.Thrift.Model.RatingLadder ratingLadder)
	{
		settings.Profile.RatingLadder = ratingLadder;
	}

	private void CarSeriesSets(EVTELIX.Network.Thrift.Model.CarSeriesSets carSeriesSets)
	{
		settings.Profile.CarSeriesData.CarSeriesSets = carSeriesSets;

		// Resets to set 0, series 0 when sets are absent or either saved index is out of range,
		// e.g. CurrentSet 2 with only 2 sets; the checks short-circuit so a set is indexed only
		// when its index is valid.
		if (!carSeriesSets.__isset.sets || settings.Profile.CarSeriesData.CurrentSet >= carSeriesSets.Sets.Count ||
		    settings.Profile.CarSeriesData.CurrentSerie >= carSeriesSets.Sets[settings.Profile.CarSeriesData.CurrentSet].Series.Count)
		{
			settings.Profile.CarSeriesData.CurrentSet = 0;
			settings.Profile.CarSeriesData.CurrentSerie = 0;
		}
	}

	private void RumbleSets(EVTELIX.Network.Thrift.Model.RumbleSets rumbleSets)
	{
		settings.Profile.Session.RumbleSets = rumbleSets;
	}

	private void VipConfig(EVTELIX.Network.Thrift.Model.VipConfig vipConfig)
	{
		settings.VipConfig = vipConfig;
	}

	private void Season(EVTELIX.Network.Thrift.Model.Season season)
	{
		seasonManager.SetSeason(season);
	}

	private void DriftRealtime(EVTELIX.Network.Thrift.Model.DriftRealtime driftRealtime)
	{
		settings.Profile.DriftRealtime = driftRealtime;
	}
	#endregion

	/// <summary>
	/// Each Error overload turns the server error into a ClientServerException for onFailure and
	/// returns false, so Handle reports failure.
	/// </summary>
	private bool Error(EVTELIX.Network.Thrift.Model.ResponseError error, Action<Exception> onFailure)
	{
		onFailure(new ClientServerException(error));
		return false;
	}

	private bool Error(EVTELIX.Network.Thrift.Model.RumbleLeaveResponse response, Action<Exception> onFailure)
	{
		var exception = new ClientServerException(response, response.Error);
		onFailure(exception);
		return false;
	}

	private bool Error(EVTELIX.Network.Thrift.Model.LoginResponse response, Action<Exception> onFailure)
	{
		// A login refused over an unaccepted privacy policy also stores the policy the server
		// sent.
		if (response.Error == EVTELIX.Network.Thrift.Model.ResponseError.PRIVACY_POLICY_NOT_AGREED)
		{
			settings.PrivacyPolicy = response.PrivacyPolicy;
		}

		onFailure(new ClientServerException(response, response.Error));
		return false;
	}

	#region New API

	private void VideoOfferConfig(EVTELIX.Network.Thrift.Model.VideoOfferConfig videoOfferConfig)
	{
		if (videoOfferConfig != null) settings.Config.VideoOfferConfig = videoOfferConfig;
	}
	#endregion
}
