using EVTELIX.Client.Thrift.Model;

public static class DriftHudControlExtensions
{
	/// <summary>
	/// Controls without an on-screen widget to place: the gyroscope and auto acceleration.
	/// </summary>
	public static bool IsHidden(this DriftHudControl control)
	{
		return control == DriftHudControl.GYROSCOPE || control == DriftHudControl.AUTO_ACCELERATION;
	}
}
