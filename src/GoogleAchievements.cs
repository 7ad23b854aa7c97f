/*
 * Achievement manager for Google Play Games. It activates the platform at construction, resolves
 * achievement ids through localization keys, and signs in the local user before loading platform
 * achievements.
 */
using System;
using GooglePlayGames;
using UnityEngine;

public class GoogleAchievements : AchievementManagerImpl
{
	[Inject]
	private GooglePlusLoginHelper googlePlusLogin;

	protected override void PostConstruct()
	{
		PlayGamesPlatform.DebugLogEnabled = Debug.isDebugBuild;
		PlayGamesPlatform.Activate();
	}

	protected override bool SocialConnectedToCurrentProfile()
	{
		return Authenticated && googlePlusLogin.IsGooglePlayAvailable() && base.settings.Profile != null;
	}

	protected override string AchievementPostfix()
	{
		return "-google";
	}

	protected override string GetAchievementId(string key)
	{
		return Localization.Get(key);
	}

	public override void Activate(Action callback = null)
	{
		if (!googlePlusLogin.IsGooglePlayAvailable())
		{
			// Without Google Play the callback fires at once and no sign-in is attempted.
			callback.Fire();
		}
		else
		{
			Social.localUser.Authenticate(delegate(bool success)
			{
				// The auto-connect option follows the sign-in result, so a failed sign-in also
				// turns it off.
				Options.IsGooglePlayGameServiceAutoconnect = success;
				if (success && Social.localUser.authenticated)
				{
					LoadPlatformAndCache(callback);
				}
				else
				{
					callback.Fire();
				}
			});
		}
	}
}
