using System;

namespace EVTELIX.iOS
{
	/// <summary>
	/// Calls into the game's iOS plugin. This is not an iOS device: there is no Game Center
	/// identity to verify, so every request fails.
	/// </summary>
	public static class iOSFunctions
	{
		public class VerificationParams
		{
		}

		public static void GenerateGameCenterId(Action<VerificationParams> onSuccess, Action onFailure)
		{
			onFailure.Fire();
		}
	}
}
