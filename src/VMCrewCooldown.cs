/*
 * Drives the crew cooldown popup for one speciality. Init stores the callbacks, fills the context
 * and starts a one-second countdown. Activation drops one history entry and, after closing, passes
 * the awake price to the activate callback. Back closes with the decline callback.
 */
using System.Collections;
using UnityEngine;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class VMCrewCooldown : ViewModelWithContextAbstract
{
	private System.Action<Price> onActivate;
	private System.Action onDecline;
	
	private CrewSpeciality speciality;
	
	private NDataCrewCooldownContext context;
	
	/// <summary>
	/// Stops the countdown so it no longer writes to the context.
	/// </summary>
	private void OnDisable()
	{
		StopAllCoroutines();
	}

	protected override void OnAwake()
	{
		DependencyInjector.Inject( this );
		context = new NDataCrewCooldownContext();
		RootContext.SetContext( context );
	}
	
	public void Init(CrewSpeciality spec, System.Action<Price> activate, System.Action decline, string activateLabel = "labelActivation")
	{
		speciality = spec;
		onActivate = activate;
		onDecline = decline;
		
		Price crewPrice = settings.GetPrice(network_crewConstants.CREW_AWAKE_PRICELIST[ speciality ]);
		context.ImageId = (int) speciality;
		context.Price = crewPrice.PremiumAmount;
		context.ActivateLabel = Localization.Get(activateLabel);
		StartCoroutine( DoUpdateCooldownTime(CooldownTime()) );
	}
	
	/// <summary>
	/// Counts down one second per real second, then clears the text; a span already at or below
	/// zero still shows for one second.
	/// </summary>
	private IEnumerator DoUpdateCooldownTime( System.TimeSpan timeSpan )
	{
		System.TimeSpan oneSecond = new System.TimeSpan( 0, 0, 1 );
		do
		{
			context.CooldownTime = DateUtils.FormatTime( timeSpan, DateUtils.TimeFormat.DHMS );
			yield return new WaitForSeconds( 1.0f );
			timeSpan -= oneSecond;
		} while ( timeSpan > System.TimeSpan.Zero );
		context.CooldownTime = string.Empty;
	}

	/// <summary>
	/// Full cooldown minus time since last use, e.g. 3600 s used 600 s ago leaves 50 minutes.
	/// </summary>
	private System.TimeSpan CooldownTime()
	{
		CrewMember crewMember = settings.Profile.GetCrewMember(speciality);
		return System.TimeSpan.FromSeconds( crewMember.CooldownInSeconds ) - crewMember.GetTimeSinceLastUsage( settings.CurrentServerTime );
	}
	
	public void OnActivateClicked()
	{
		WindowHistory.PopFromHistory(1);
		CloseScreen( () =>
		{
			Price unlockPrice = settings.GetPrice(network_crewConstants.CREW_AWAKE_PRICELIST[ speciality ]);
			onActivate( unlockPrice );
		});
	}

	public override void OnBackPressed()
	{
		CloseScreen( onDecline );
	}
}
