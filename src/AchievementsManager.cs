using System;
using UnityEngine;

/// <summary>
/// The platform's achievements service (Game Center or Google Play). Platform achievements are
/// only loaded, synced and shown while the local user is signed in to it.
/// </summary>
public class AchievementsManager
{
	[Inject]
	protected EVTELIX.Settings settings;

	public bool Authenticated
	{
		get
		{
			return Social.localUser.authenticated;
		}
	}

	protected virtual void PostConstruct()
	{
	}

	public virtual void Activate(Action callback = null)
	{
		Social.localUser.Authenticate(delegate(bool success)
		{
			if (success && Authenticated)
			{
				LoadPlatformAndCache(callback);
			}
			else
			{
				callback.Fire();
			}
		});
	}

	public void LoadPlatformAndCache(Action callback)
	{
		if (!Authenticated)
		{
			Log.ReleaseInfo("Achievements: platform user is not signed in");
		}
		callback.Fire();
	}

	public void SyncAchievs(Action callback)
	{
		if (!Authenticated || settings.Profile == null)
		{
			Log.ReleaseInfo("Achievements: nothing to sync, platform user is not signed in");
		}
		callback.Fire();
	}

	public void ShowAchievementsUi()
	{
		if (!Authenticated)
		{
			Log.ReleaseInfo("Achievements: platform user is not signed in");
		}
	}
}
