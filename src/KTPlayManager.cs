/*
 * Provides the inactive KTPlay integration: every query reports false, the show and load calls do
 * nothing, and Init destroys the supplied KTPlay object. Subclasses raise the two events through
 * the protected Dispatch helpers.
 */
using UnityEngine;
using System;

public class KTPlayManager
{

	public event Action OnKtPlayDisappered;

	public event Action OnKtPlayEnabledChanged;

	public virtual bool Enabled {
		get { return false; }
	}

	public virtual bool HasNewActivity {
		get { return false; }
		// The setter discards its value, so HasNewActivity stays false here.
		protected set { }
	}

	public virtual void ShowKTPlay()
	{
	}

	public virtual void ShowInterstitialMsg(string locationID)
	{
	}

	public virtual void LoadInterstitialMsg(string locationID)
	{
	}

	public virtual void Init(KTPlay ktPlay)
	{
		UnityEngine.Object.DestroyImmediate(ktPlay.gameObject);
	}

    protected void DispatchDisappeared()
	{
		OnKtPlayDisappered.Fire();
	}

    protected void DispatchEnabledChanged()
	{
		OnKtPlayEnabledChanged.Fire();
	}
}
