/*
 * Default Game Center manager. It is never authenticated and always counts as cancelled, and each
 * operation reports failure at once, with Login reporting FakeGcManager. Platform subclasses
 * override the virtual members.
 */
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using System;

public class GameCenterManager
{
	[Inject]
	protected Settings settings;

	[Inject]
	protected LoginManager loginManager;

	[Inject]
	protected PlayerManager playerManager;

	[Inject]
	private UIManager uiManager;

	public virtual bool WasCancelled
	{
		get
		{
			return true;
		}
	}

	public virtual bool IsAuthenticated
	{
		get
		{
			return false;
		}
	}

	public virtual void Authenticate(Action<bool> callback)
	{
		callback.Fire(false);
	}

	public virtual void Login(Action<GCLoginResult> callback)
	{
		callback.Fire(GCLoginResult.FakeGcManager);
	}

	/// <summary>
	/// Connect runs only after a successful Authenticate, so the callback gets false if either step
	/// fails.
	/// </summary>
	public void AuthenticateAndConnect(Action<bool> callback)
	{
		Authenticate(delegate(bool success)
		{
			if (success)
			{
				Connect(callback);
			}
			else
			{
				callback.Fire(false);
			}
		});
	}

	public virtual void Connect(Action<bool> callback)
	{
		callback.Fire(false);
	}

	public virtual void Disconnect(Action<bool> callback)
	{
		callback.Fire(false);
	}

	public virtual void RegisterNewPlayer(Action<bool> callback = null)
	{
		callback.Fire(false);
	}

	public virtual bool PlayerLoggedInOniOSBugSequence()
	{
		// When no profile is loaded but the player is authenticated, a Game Center login starts
		// and true tells the caller this sequence has taken over.
		if (settings.Profile == null && IsAuthenticated)
		{
			Login(IOsBugLoggedInCallback);
			return true;
		}
		return false;
	}

	private void IOsBugLoggedInCallback(GCLoginResult res)
	{
		// Any result other than a settings login, or a login that left no profile, sends the
		// player to the welcome screen in the garage scene.
		if (res != GCLoginResult.ProfileLoggedInSettings || settings.Profile == null)
		{
			uiManager.LoadScene<WelcomeScreen>(SceneName.Garage, null);
		}
	}
}
