using UnityEngine;

using CX = CarX;

/// <summary>
/// Smoke data of a simulated wheel, read from the physics car through the wheel's accessor.
/// </summary>
public class RealWheelDataForSmoke : IWheelDataForSmoke
{
	private readonly CX.WheelAccessor accessor;
	private CX.IWheel wheel;

	public RealWheelDataForSmoke(CX.WheelAccessor accessor)
	{
		this.accessor = accessor;
	}

	public float Smoke
	{
		get { return Wheel != null ? Wheel.GetSmoke() : 0f; }
	}

	public Vector3 SmokeVelocity
	{
		get { return Wheel != null ? Wheel.smokeVelocity : Vector3.zero; }
	}

	/// <summary>
	/// The accessor sits on a wheel locator; the geometry's wheel order (FL, FR, RL, RR) is the
	/// physics car's WheelIndex order. Without an accessor the wheel never smokes.
	/// </summary>
	private CX.IWheel Wheel
	{
		get
		{
			if (wheel != null || accessor == null)
				return wheel;
			var car = accessor.GetComponentInParent<CX.Car>();
			var geometry = accessor.GetComponentInParent<CarGeometry>();
			if (car == null || geometry == null)
				return null;
			for (var i = 0; i < 4; i++)
			{
				if (geometry.GetWheel(i).Locator == accessor.transform)
					wheel = car.GetWheel((CX.WheelIndex)i);
			}
			return wheel;
		}
	}
}
