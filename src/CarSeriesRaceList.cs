/*
 * Rebuilds the race column for one stage. It clears the old children, creates one tile per race
 * and inserts a separator after every fifth tile. It then aligns the list, attaches the
 * restriction footer and returns animation controls naming the next and previous selected tiles.
 * It also consumes the session's race-completed flag.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class CarSeriesRaceList : MonoBehaviour {
	[Inject]
	private CarSeriesManager carSeriesManager;
	[Inject]
	private UIAssetManager   assetManager;
	[Inject]
	private Settings         settings;

	private CareerScreenSkeleton skeleton;

	public void Init(CareerScreenSkeleton skeleton) {
		DependencyInjector.Inject(this);
		this.skeleton = skeleton;
	}

	public CareerRaceTileSkeleton.AnimationControls FillRaces(int stageIndex) {
		skeleton.RaceList.ContentRoot.DestroyChildren();
		CarSeries stage = carSeriesManager.GetStageByIndex(stageIndex);

		var playbackControls = new CareerRaceTileSkeleton.AnimationControls();
		for (int i = 0; i < stage.Races.Count; i++) {
			EVTELIX.Network.Thrift.Model.CarSeriesRace race = stage.Races[i];

			// Each tile is named "stageIndex-i", for example "2-0" for the first race of stage 2.
			var raceTile = assetManager.InstantiatePrefab<CarSeriesRaceTile>("Career/Element-CarSeries-RaceTile", skeleton.RaceList.ContentRoot, stageIndex + "-" + i);
			raceTile.Init(stage, race, i);

			// choose playbackControls.NextSelected
			if (stage.CurrentRaceNr == i) {
				playbackControls.NextSelected = raceTile.TileSkeleton;
			}

			// choose playbackControls.PrevSelected
			if (settings.Profile.Session.CarSeriesRaceCompleted) {
				// PrevSelected is the race just before the current one. When the series is
				// finished (CurrentRaceNr equals the race count), every tile matches, so the last
				// tile wins. For example, with 5 races and CurrentRaceNr 5, the tile at i=4 is
				// assigned last.
				if (stage.CurrentRaceNr - 1 == i || stage.CurrentRaceNr == stage.Races.Count) {
					playbackControls.PrevSelected = raceTile.TileSkeleton;
				}
			}

			// Separators follow tiles 5, 10 and so on, including after the final tile when the
			// race count is a multiple of 5.
			if ((i + 1) % 5 == 0) {
				assetManager.InstantiatePrefab(skeleton.RaceTileSeparator, skeleton.RaceList.ContentRoot);
			}
		}

		skeleton.RaceList.Align();

		var footer = assetManager.InstantiatePrefab<CarSeriesFooter>("Career/Element-CarSeries-RaceFooter", skeleton.FooterRoot);
		footer.Init(stageIndex);
		
		// The flag is cleared so that a later rebuild does not replay the completed-race
		// animation.
		settings.Profile.Session.CarSeriesRaceCompleted = false;

		return playbackControls;
	}
}
