/*
 * Tile for the active season stage: after the shared tile setup it shows a rain marker on
 * wet-asphalt tracks and counts down to the stage end, and a click starts a drift or regular race
 * with a suitable car.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

public class ActiveLTStageTile : NonFinishedLTStageTile
{
	[SerializeField]
	private GameObject rainImage;

	[Inject]
	private GameEventManager gameEventManager;

	private bool isDriftMode;

	public void Init(SeasonStageInfo stageInfo, bool isDrift)
	{
		base.Init(stageInfo);
		isDriftMode = isDrift;
		SetRainImage();
	}

	private void SetRainImage()
	{
		rainImage.SetActive(stageInfo.Surface == Surface.WET_ASPHALT);
	}

	public void OnClick()
	{
		if (isDriftMode)
		{
			RunRace<LeagueTournamentDriftRace>();
		}
		else
		{
			RunRace<LeagueTournamentRace>();
		}
	}

	/// <summary>
	/// Counts to the stage's end instead of its start; on expiry the same close-or-reload handling
	/// runs.
	/// </summary>
	protected override void SetTimer()
	{
		timer.Init(stageInfo.ActiveInterval.Ends, ProcessOnStageFinished);
	}

	private void RunRace<TRace>() where TRace : Race, new()
	{
		gameEventManager.RunRaceWithSuitableCar<TRace>(eventRestrictions, stageInfo.RaceTrack, EventType.SEASON);
	}
}
