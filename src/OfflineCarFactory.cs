using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Car factory of the offline mode: a car that has no details from the server takes them from its
/// physics prefab.
/// </summary>
public class OfflineCarFactory : CarFactory
{
	protected override CarDetails GetDetails(EVTELIX.Cars.Car car, GameObject physics)
	{
		if (car.Details != null)
		{
			return car.Details;
		}
		return physics.GetComponent<CARXCar>().GetCarDesc().ToCarDetails();
	}
}
