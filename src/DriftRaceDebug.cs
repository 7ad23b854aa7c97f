/*
 * Starts a drift race directly from editor settings, without a server. It takes its environment,
 * quality and surface from serialized fields, and its config and scene from serialized data when
 * present, falling back to driftManager otherwise. It then picks a start point and bonus points
 * and calls StartRace during InitRace. The race ends with a result screen that offers a restart of
 * this same debug race and a way back to the lobby. A pause button freezes time while the pause
 * screen is open.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Debug tool for testing drift race in editor.
/// </summary>
public class DriftRaceDebug : DriftRace {

    [SerializeField]
    private bool rain;

    [SerializeField]
    private QualityLevel qualityLevel;

    [SerializeField]
    private int raceTimeInSeconds = 60;

    [SerializeField]
    private OfflineDriftRaceConfig.Data raceConfig;

    [SerializeField]
    private TextAsset sceneThrift;

    [SerializeField]
    private DriftRacePointId carStartPointId;

    [SerializeField]
    private List<DriftRacePointId> bonusPointIds;

	[SerializeField]
	private bool needSaveRaceDetails;

    protected override void CreateTrack()
    {
	    // The environment is found among the scene's objects rather than created.
	    env = FindObjectOfType<DriftRaceEnvironment>();
	    Options.QualityLevel = qualityLevel;
	    SetSurfaceMockup(rain);
    }

    protected override void InitRace()
    {
        base.InitRace();
        // The HUD model needs the car and tracker that base.InitRace created.
        InitSinglePlayerHud();

		DriftRaceConfig config = raceConfig != null 
			? new OfflineDriftRaceConfig(raceConfig) 
			: driftManager.RaceConfig;

		DriftScene scene = sceneThrift != null 
			? sceneThrift.bytes.ReadCompactThrift<DriftScene>() 
			: driftManager.GetScene(GetRaceTrack());

	    // Ids below 1 mean no start point was chosen, so the scene's first start point is used;
	    // for example, 0 gives CarStartPoints[0].Id.
	    DriftRacePointId startPointId = (int) carStartPointId < 1 ? scene.CarStartPoints[0].Id : carStartPointId;
	   
	    // An empty or null id list selects every bonus point in the scene.
	    List<DriftRaceBonusPoint> bonusPoints = bonusPointIds != null && bonusPointIds.Count > 0
		    ? scene.BonusPoints.Where(bp => bonusPointIds.Contains(bp.Id)).ToList()
		    : scene.BonusPoints;

	    bonusPoints = bonusPoints.ConvertAll(bp => {
		    // Cloned so that the defaults below do not change the scene's own bonus points.
		    DriftRaceBonusPoint point = bp.Clone();

		    if (!point.__isset.bonusType)
		    {
				// Points with no bonus type become score bonuses worth 1.
				point.BonusType = DriftRaceBonusPointType.SCORE;
				point.BonusScore = 1;
		    }

			point.__isset.bounds = false;
			// Bounds are cleared here because InitBonusPoints copies them from driftManager's
			// scene data.
			point.Bounds = null;

		    return point;
	    });

        // The instance id of this object serves as the race token.
        StartRace(scene, config, raceTimeInSeconds, startPointId, bonusPoints, gameObject.GetInstanceID().ToString());
        EnablePause();
    }

	private void EnablePause() {
		DriftHud.EnablePause(() => {
			// Pausing only works while the HUD is shown.
			if (!DriftHud.Shown) {
				return;
			}

			DriftHud.Hide();
			// A time scale of 0 freezes the race until the pause screen closes and sets it back to
			// 1.
			Time.timeScale = 0;

			var driftPauseScreenController = uiManager.Open<DriftPauseScreen>();
			driftPauseScreenController.OnClosed += () => {
				Time.timeScale = 1;

				// The HUD is not shown again if a loading screen is up.
				if (!uiManager.IsLoadingShown()) {
					DriftHud.Show();
				}
			};
		});
	}

    protected override RaceTrack GetRaceTrack()
    {
        return RaceTrack.DockDay;
    }

    protected override void EndRace() {
        base.EndRace();

        // Restart reloads this same debug race on the same track.
        resultScreen.EnableRestartBtn(() => uiManager.LoadRace<DriftRaceDebug>(GetRaceTrack(), null));
        resultScreen.EnableLoadLobbyBtn();

        OpenResultScreen(EventType.DRIFT_REALTIME);
    }

	[Conditional("UNITY_EDITOR")]
	private void SaveDriftRaceDetails()
	{
		string fileName = string.Format("DriftRaceDetails-{0}-{1}.bytes", gameObject.scene.name, car.name);

		systemTools.DeleteFile(fileName);

		if (!needSaveRaceDetails)
		{
			return;
		}

		systemTools.SaveThriftToFile(fileName, FillRaceDetails());
	}
}
