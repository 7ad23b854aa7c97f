/*
 * Fills unset fields of an outgoing Thrift request from local settings by reflection: each public
 * request property that has a same-named, same-typed method on this class and is not flagged in
 * the request's __isset gets that method's return value. PostConstruct must run before Fill, since
 * it caches the method list Fill searches.
 */
using System;
using System.Linq;
using System.Reflection;
using Thrift.Protocol;

public class RequestFiller
{
	#region Attributes

	[Inject]
	private EVTELIX.Settings settings;

	[Inject]
	private Analytics analytics;

	#endregion

	#region Members

	private MethodInfo[] requestFillerMethods;

	#endregion

	#region Functionality

	private void PostConstruct()
	{
		requestFillerMethods = GetType().GetMethods(BindingFlags.Public
				| BindingFlags.NonPublic
				| BindingFlags.Instance);
	}


	/// <summary>
	/// Values the caller already set are kept and properties without a matching method are skipped.
	/// A throwing filler is reported to analytics and rethrown, leaving earlier properties filled.
	/// </summary>
	public void Fill<T>(T request) where T : TBase
	{
		var requestType = request.GetType();
		var properties = requestType.GetProperties(BindingFlags.Public
			| BindingFlags.Instance);

		foreach (var p in properties)
		{
			var m = requestFillerMethods.FirstOrDefault(n => n.Name == p.Name
				&& n.ReturnType == p.PropertyType);

			if (m == null || IsSet(request, requestType, p)) continue;

			try
			{
				p.SetValue(request, m.Invoke(this, null), null);
			}
			catch (Exception e)
			{
				analytics.LogError("Request Filler error. Request:" + request, e.ToString());
				throw;
			}
		}
	}

	private static bool IsSet<T>(T request, Type type, PropertyInfo p) where T : TBase
	{
		// The __isset flag is the property name with a lower-case first letter, e.g. PlayerCarId
		// maps to playerCarId.
		var fieldName = p.Name.Substring(0, 1).ToLower() + p.Name.Substring(1);
		var isset = type.GetField("__isset").GetValue(request);
		var field = isset.GetType().GetField(fieldName);
		return (bool) field.GetValue(isset);
	}

	private int ProfileVersion()
	{
		return settings.Profile.Version;
	}

	private long PlayerCarId()
	{
		return settings.Profile.PlayerCars.CurrentCar.Id;
	}

	private long PlayerCarVersion()
	{
		return settings.Profile.PlayerCars.Version;
	}

	private long PlayerCarsVersion()
	{
		return settings.Profile.PlayerCars.Version;
	}

	private int ChallengeEventSyncVersion()
	{
		return settings.Profile.PlayerCars.CurrentCar.ChallengeEventSyncVersion;
	}

	#endregion
}
