/*
 * Fills the stage column with one tile per series of the current set and snaps the list to its
 * start. Regular or unset themes use a sorted order, and other themes use plain index order.
 * Clicking a tile folds the list into a header clone and then fills the race list for that stage.
 * StartFromRaceList does the same immediately for the session's stage index. Tiles keep their true
 * stage index even when their list position differs.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CarSeriesStageList : MonoBehaviour {
	[Inject]
	private Settings       settings;
	[Inject]
	private UIAssetManager assetManager;
	[Inject]
	private CarSeriesManager carSeriesManager;
	[Inject]
	private UIManager uiManager;

	private CareerScreenSkeleton screenSkeleton;
	private CarSeriesRaceList raceList;

	private CarSeriesStageTile[] stageTiles;
	
	public void Init(CareerScreenSkeleton screenSkeleton, CarSeriesRaceList raceList) {
		DependencyInjector.Inject(this);

		this.screenSkeleton = screenSkeleton;
		this.raceList = raceList;

		SnapList stageList = screenSkeleton.StageList;

		List<int> indices;
		var set = carSeriesManager.CurrentSet;
		
		// A set without a theme is treated like the regular theme.
		if (set.__isset.uiTheme == false || set.UiTheme == CarSeriesSetUITheme.REGULAR) {
			indices = SortSeriesSet();
		} else {
			indices = new List<int>();
			for (int i = 0; i < set.Series.Count; i++) {
				indices.Add(i);
			}
		}

		stageTiles = new CarSeriesStageTile[indices.Count];
		for (int i = 0; i < indices.Count; i++) {
			int stageIndex = indices[i];
			var stageTile = assetManager.InstantiatePrefab<CarSeriesStageTile>("Career/Element-CarSeries-StageTile", stageList.ContentRoot, stageIndex.ToString());
			stageTile.Init(stageIndex);
			// The lambda captures the loop-local stageTile, so each handler receives its own tile.
			stageTile.OnClicked += () => { OnTileClick(stageTile); };
			stageTiles[i] = stageTile;
		}
		
		stageList.Align();

		stageList.SnapToMinBound(stageList.ContentRoot, SnapList.SelectType.SnapImmediate);
	}

	public CareerRaceTileSkeleton.AnimationControls StartFromRaceList() {
		CarSeriesStageTile clickedStageTile = null;
		int stageIndex = settings.Profile.Session.CurrentCarSeriesStageIndex;
		foreach (var stageTile in stageTiles) {
			// There is no break, so if several tiles matched, the last one wins. An unmatched
			// index, such as -1, returns null.
			if (stageTile.StageIndex == stageIndex) {
				clickedStageTile = stageTile;
			}
		}

		if (clickedStageTile == null) {
			return null;
		}

		screenSkeleton.StageList.SnapCenter(clickedStageTile.Rect, SnapList.SelectType.SnapImmediate);

		// The clone serves as the stage header above the race list, while the original stays in
		// the folded list.
		CarSeriesStageTile headerStageTile = clickedStageTile.CloneAsRaceHeader();
		screenSkeleton.StartFromRaceList(headerStageTile.TileSkeleton, clickedStageTile.TileSkeleton);
		
		return raceList.FillRaces(stageIndex);
	}

	private void OnTileClick(CarSeriesStageTile tile) {
		CarSeriesStageTile headerStageTile = tile.CloneAsRaceHeader();

		screenSkeleton.FoldStageList(headerStageTile.TileSkeleton, tile.TileSkeleton, () => {
			CareerRaceTileSkeleton.AnimationControls playbackControls = raceList.FillRaces(tile.StageIndex);
			screenSkeleton.OpenRaceList(playbackControls);
		});
	}

	/// <summary>
	/// Orders the stages in three passes. First come open, unfinished stages, by progress
	/// descending. Next come restricted, unfinished stages, and last come finished stages. A stage
	/// is restricted when it has a restriction and the player has no exactly applicable car. The
	/// conditions are exclusive, so each index appears once. For example, A 3/10 open, B 6/10 open,
	/// C restricted 0/5 and D 5/5 give B, A, C, D.
	/// </summary>
	private List<int> SortSeriesSet() {
		var carSeriesSet = carSeriesManager.CurrentSet;
		
		var result = new List<int>();

		for (int i = 0; i < carSeriesSet.Series.Count; i++) {
			var series = carSeriesSet.Series[i];
			var restriction = carSeriesManager.GetStageRestriction(i);
			bool isRestricted = restriction != null && restriction.HaveExactApplicablePlayerCars == false;
			bool finished = series.CurrentRaceNr >= series.Races.Count;
			if (isRestricted == false && finished == false) {
				result.Add(i);
			}
		}
		
		// Multiplying by 1f forces float division. A series with zero races counts as finished and
		// was excluded above, so no division by zero happens here. Equal ratios keep index order.
		result = result.OrderByDescending(i => 1f * carSeriesSet.Series[i].CurrentRaceNr / carSeriesSet.Series[i].Races.Count).ToList();
		
		for (int i = 0; i < carSeriesSet.Series.Count; i++) {
			var series = carSeriesSet.Series[i];
			var restriction = carSeriesManager.GetStageRestriction(i);
			if (restriction != null && restriction.HaveExactApplicablePlayerCars == false && series.CurrentRaceNr < series.Races.Count) {
				result.Add(i);
			}
		}
		
		for (int i = 0; i < carSeriesSet.Series.Count; i++) {
			var series = carSeriesSet.Series[i];
			if (series.CurrentRaceNr >= series.Races.Count) {
				result.Add(i);
			}
		}

		return result;
	}
}
