using UnityEngine;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// Smoke data of a replayed opponent's wheel, worked out from the race data it sends: the driven
/// wheel's smoke, thrown back at the speed the tyre slips over the road.
/// </summary>
public class FakeWheelDataForSmoke : IWheelDataForSmoke
{
	private readonly bool front;
	private readonly Transform locator;
	private readonly RaceData raceData;
	private readonly float radius;

	public FakeWheelDataForSmoke(bool front, Transform locator, RaceData raceData)
	{
		this.front = front;
		this.locator = locator;
		this.raceData = raceData;
		var wheel = locator.GetComponent<Wheel>();
		radius = wheel != null ? wheel.Radius : 0f;
	}

	public float Smoke
	{
		get { return raceData.Smoke; }
	}

	public Vector3 SmokeVelocity
	{
		get
		{
			var slip = (front ? raceData.FrontW : raceData.RearW) * radius - raceData.Velocity;
			return -locator.forward * slip;
		}
	}
}
