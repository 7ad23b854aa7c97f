/*
 * Drives the career screens through scripted taps and checks what appears, as a set of UI tests
 * that run as coroutines. Each test first sets up the profile (car list, current car, career
 * progress or after-race session flags), then loads the lobby and opens the career event tile. It
 * then waits for named objects to appear or disappear and for Planimator states on stage and race
 * tiles. Scrolling to later tiles goes through the stage and race SnapLists. Career progress is
 * reset or changed through the shared settings profile between steps.
 */
using System.Collections;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UITestCareer : UITestGenericFunctions
{
	/// <summary>
	/// Walks every stage tile and then every race tile of stage 0, checking each tile's animator
	/// state. It then reopens the screen with stage 1 current and checks that stage 0 shows as
	/// completed.
	/// </summary>
	[UITest]
	public IEnumerable CheckStageListAndRaceList()
	{
		yield return LoadLobbyHome();
		yield return Press("EventTile-CAREER");
		yield return WaitFor(new ScreenAppeared<CareerScreen>());
		yield return new WaitForSeconds(0.3f);
		var stageList = Object.FindObjectOfType<CareerScreenSkeleton>().StageList;
		// Each while loop checks the tiles below the next index, then snaps so later tiles get
		// created. Trace: indexes 4, 7 and 9 check tiles 0–3, 4–6 and 7–8, so all nine tiles 0–8
		// are checked.
		var stageIndexes = new[] { 0, 4, 7, 9 };
		var i = 0;
		foreach(var visibleIndex in stageIndexes)
		{
			while(i < visibleIndex)
			{
				yield return WaitFor(new ObjectAppeared("Element-Career-StageTile-" + i));
				var firstStageTile = GameObject.Find("Element-Career-StageTile-" + i);
				var animator = firstStageTile.GetComponentInChildren<Planimator>();
				// Only the first stage is unlocked at this point, so tile 0 must reach Normal and
				// every other tile must reach Locked.
				var animatorState = i == 0 ? "Normal" : "Locked";
				yield return WaitPlanimatorState(animator, animatorState);
				i++;
			}
			// The clamp keeps the snap target at or below 8, the last stage tile. The final pass
			// with i = 9 snaps to 8.
			var lastChildIndex = Mathf.Clamp(i, 0, 8);
			stageList.SnapToMinBound(lastChildIndex, SnapList.SelectType.SnapImmediate);
		}

		// The list is snapped back to the start so tile 0 exists and can be pressed. The
		// end-of-frame wait gives the snap a frame to apply.
		stageList.SnapToMinBound(0, SnapList.SelectType.SnapImmediate);
		yield return new WaitForEndOfFrame();
		yield return Press("Element-Career-StageTile-" + 0);
		yield return new WaitForSeconds(0.5f);
		yield return WaitFor(new ObjectAppeared("Element-Career-StageTile-" + 0 + "-RaceHeader"));

		// Opening a stage replaces the stage list with its race list, so all nine stage tiles must
		// go away.
		for(i = 0; i < 9; i++)
		{
			yield return WaitFor(new ObjectDisappeared("Element-Career-StageTile-" + i));
		}

		var raceList = Object.FindObjectOfType<CareerScreenSkeleton>().RaceList;
		i = 0;

		{
			// Same scheme as the stages. Indexes 4, 7 and 10 check race tiles 0–3, 4–6 and 7–9,
			// and the snaps clamp to 4, 7 and 9.
			var raceIndexes = new[] { 0, 4, 7, 10 };

			foreach(var raceIndex in raceIndexes)
			{
				while(i < raceIndex)
				{
					yield return WaitFor(new ObjectAppeared("Element-Career-RaceTile-0-" + i));
					var raceTile = GameObject.Find("Element-Career-RaceTile-0-" + i);
					var animator = raceTile.GetComponentInChildren<Planimator>();
					// Race 0 is the current race and shows as Highlighted. The others are Normal,
					// and each one is pressed, followed by a short pause.
					var animatorState = i == 0 ? "Highlighted" : "Normal";
					yield return WaitPlanimatorState(animator, animatorState);
					if(i != 0)
					{
						yield return Press(string.Format("Element-Career-RaceTile-0-{0}/RaceContent", i));
						yield return new WaitForSeconds(0.2f);
					}
					i++;
				}
				var lastChildIndex = Mathf.Clamp(i, 0, 9);
				raceList.SnapToMinBound(lastChildIndex, SnapList.SelectType.SnapImmediate);
			}
		}
		raceList.SnapToMinBound(0, SnapList.SelectType.SnapImmediate);

		yield return Press("Element-Career-RaceTile-0-0/RaceContent");

		yield return WaitFor(new ScreenAppeared<CarSelectScreen>());

		// Three back presses leave car select, the race list and the career screen before progress
		// is changed.
		yield return Press(TopPanelButtonBack);
		yield return Press(TopPanelButtonBack);
		yield return Press(TopPanelButtonBack);

		// With stage 1 current, stage 0 must now show the Completed state.
		settings.Profile.Career.CurrentStageNr = 1;
		yield return Press("EventTile-CAREER");
		yield return new WaitForSeconds(0.5f);
		yield return WaitFor(new ObjectAppeared("Element-Career-StageTile-0"));

		var completedPlanimator = GameObject.Find("Element-Career-StageTile-0").GetComponentInChildren<Planimator>();
		yield return WaitPlanimatorState(completedPlanimator, "Completed");

		yield return Press("Element-Career-StageTile-0");
		yield return new WaitForSeconds(0.2f);
		yield return WaitFor(new ObjectAppeared("Element-Career-StageTile-0"));
		yield return WaitFor(new ObjectAppeared("Element-Career-StageTile-1"));
	}

	/// <summary>
	/// Stage 0 shows a current-car warning and stage 1 shows a license warning. The first four race
	/// tiles of stage 1 are pressed while that warning is showing.
	/// </summary>
	[UITest]
	public IEnumerable Warnings()
	{
		yield return LoadLobbyHome();
		yield return Press("EventTile-CAREER");
		yield return WaitFor(new ScreenAppeared<CareerScreen>());
		yield return new WaitForSeconds(0.3f);
		yield return Press("Element-Career-StageTile-0");
		yield return WaitFor(new ObjectAppeared("Element-Career-RaceFooter-CurrentCarWarning"));

		yield return Press(TopPanelButtonBack);
		yield return Press("Element-Career-StageTile-1");
		yield return WaitFor(new ObjectAppeared("Element-Career-RaceFooter-LicenseWarning"));
		for(int i = 0; i < 4; i++)
		{
			yield return Press(string.Format("Element-Career-RaceTile-{0}-{1}/RaceContent", 1, i));
			yield return new WaitForSeconds(0.2f);
		}

		yield return Press(TopPanelButtonBack);
		yield return Press(TopPanelButtonBack);

		// Sets stage 1 as current and taps the career tile again, without waiting for anything
		// afterwards.
		settings.Profile.Career.CurrentStageNr = 1;
		yield return Press("EventTile-CAREER");
	}

	[UITest]
	public IEnumerable JustRace()
	{
		// Makes a street compact sports car current, so race 0-0 starts the race directly and the
		// drag HUD appears.
		var suitableCar = settings.Profile.PlayerCars.FirstOrDefault(c => c.Tier == Tier.STREET && c.Class == CarClass.COMPACT_SPORTS);
		settings.Profile.PlayerCars.CurrentCar = suitableCar;

		yield return LoadLobbyHome();

		yield return Press("EventTile-CAREER");
		yield return WaitFor(new ScreenAppeared<CareerScreen>());
		yield return new WaitForSeconds(0.3f);
		yield return Press("Element-Career-StageTile-0");
		yield return Press("Element-Career-RaceTile-0-0/RaceContent");

		yield return WaitFor(new ObjectAppeared<DragHud>());
	}

	[UITest]
	public IEnumerable RaceTileActions()
	{
		// Removes every street compact sports car. It iterates over a copy so that removing cars
		// does not change the collection being enumerated.
		var iterClone = settings.Profile.PlayerCars.ToList();
		foreach(var p in iterClone)
		{
			if(p.Tier == Tier.STREET && p.Class == CarClass.COMPACT_SPORTS)
			{
				settings.Profile.PlayerCars.RemoveCar(p.Id);
			}
		}
		yield return LoadLobbyHome();
		yield return Press("EventTile-CAREER");
		yield return WaitFor(new ScreenAppeared<CareerScreen>());
		yield return new WaitForSeconds(0.3f);
		yield return Press("Element-Career-StageTile-0");
		yield return Press("Element-Career-RaceTile-0-0/RaceContent");
		// With no car of that tier and class owned, the race tile opens the car shop instead.
		yield return WaitFor(new ScreenAppeared<CarShopScreen>());
		yield return Press(TopPanelButtonBack);
		yield return WaitFor(new ScreenAppeared<LobbyScreen>());

		// Adds a car set to the required tier and class, but makes a different car current. The
		// race tile should then lead to car select, not straight into the race.
		var streetStockCar = offlineModeManager.CreatePlayerCar(null);
		streetStockCar.StockCar.car_.Tier = Tier.STREET;
		streetStockCar.StockCar.car_.Cls = CarClass.COMPACT_SPORTS;
		settings.Profile.PlayerCars.Add(streetStockCar);
		settings.Profile.PlayerCars.CurrentCar = settings.Profile.PlayerCars
			.FirstOrDefault(c => c.Tier != Tier.STREET || c.Class != CarClass.COMPACT_SPORTS);

		yield return Press("NavigationButtons/Button-3");
		yield return Press("EventTile-CAREER");
		yield return WaitFor(new ScreenAppeared<CareerScreen>());
		yield return new WaitForSeconds(0.3f);
		yield return Press("Element-Career-StageTile-0");
		yield return Press("Element-Career-RaceTile-0-0/RaceContent");

		yield return WaitFor(new ScreenAppeared<CarSelectScreen>());
		yield return WaitFor(new ObjectAppeared("Element-Category-Allowed"));
		{
			var allowedCategory = GameObject.Find("Element-Category-Allowed").transform;
			// The last child of the allowed category is the tile for the car added most recently.
			// It is toggled and then confirmed to start the race.
			var lastTile = allowedCategory.GetChild(allowedCategory.childCount - 1);
			yield return Press(lastTile.GetComponentInChildren<Toggle>());
			yield return Press(lastTile.GetComponentInChildren<Button>());
		}
		yield return WaitFor(new ObjectAppeared<DragHud>());
	}

	[UITest]
	public IEnumerable RaceEndAnimation()
	{
		// These session values put the game in the state just after winning race 0 of stage 0,
		// with race 1 as the next race.
		settings.Profile.Career.CurrentRaceNr = 1;
		settings.Profile.Session.CareerRaceCompleted = true;
		settings.Profile.Session.CareerPrevRaceIndex = 0;
		settings.Profile.Session.CareerPrevStageIndex = 0;
		yield return LoadLobbyHome();

		yield return Press("EventTile-CAREER");
		// Polls each frame until the screen object exists, because InitAfterRace needs it.
		while(uiManager.GetScreen<CareerScreen>() == null)
		{
			yield return new WaitForEndOfFrame();
		}
		uiManager.GetScreen<CareerScreen>().InitAfterRace(null);

		for(int i = 0; i < 9; i++)
		{
			yield return WaitFor(new ObjectDisappeared("Element-Career-StageTile-" + i));
		}

		yield return WaitFor(new ObjectAppeared("Element-Career-StageTile-0-RaceHeader"));

		yield return WaitFor(new ObjectAppeared("Element-Career-RaceTile-" + 0 + "-" + 0));
		{
			// Here the Planimator is read from the tile itself, not from its children as it is for
			// the other tiles.
			var planimator = GameObject.Find("Element-Career-RaceTile-" + 0 + "-" + 0).GetComponent<Planimator>();
			yield return WaitPlanimatorState(planimator, "RaceComplete");
		}

		yield return WaitFor(new ObjectAppeared("Element-Career-RaceTile-" + 0 + "-" + 1));
		{
			var planimator = GameObject.Find("Element-Career-RaceTile-" + 0 + "-" + 1).GetComponentInChildren<Planimator>();
			yield return WaitPlanimatorState(planimator, "Highlighted");
		}

		yield return WaitFor(new ObjectAppeared("Element-Career-RaceTile-" + 0 + "-" + 2));
		{
			var planimator = GameObject.Find("Element-Career-RaceTile-" + 0 + "-" + 2).GetComponentInChildren<Planimator>();
			yield return WaitPlanimatorState(planimator, "Normal");
		}
	}

	[UITest]
	public IEnumerable StageEndAnimation()
	{
		var suitableCar = settings.Profile.PlayerCars.FirstOrDefault(c => c.Tier == Tier.STREET && c.Class == CarClass.COMPACT_SPORTS);
		settings.Profile.PlayerCars.CurrentCar = suitableCar;
		// Race 9 is the last race tile of stage 0, so winning it ends the stage.
		settings.Profile.Career.CurrentRaceNr = 9;
		settings.Profile.Career.CurrentStageNr = 0;

		yield return LoadLobbyHome();

		yield return Press("EventTile-CAREER");
		yield return Press("Element-Career-StageTile-" + 0);
		yield return Press("Element-Career-RaceTile-0-9/RaceContent");

		yield return StartCoroutine(StartRaceScene());
		yield return StartCoroutine(RunRaceOnPerfects());
		yield return StartCoroutine(CheckWinRaceResultScreen());

		yield return WaitFor(new ScreenAppeared<CareerMessageScreen>());
		yield return Press("Button-Next");
		yield return Press("Button-OK");

		yield return WaitFor(new ScreenAppeared<RewardPopupScreen>());
		yield return Press("Screen-RewardPopup");

		yield return WaitFor(new ScreenAppeared<CareerScreen>());

		yield return WaitFor(new ObjectAppeared("Element-Career-StageTile-0-RaceHeader"));
		yield return WaitFor(new ObjectAppeared("Element-Career-RaceTile-" + 0 + "-" + 9));
		{
			var planimator = GameObject.Find("Element-Career-RaceTile-0-9").GetComponentInChildren<Planimator>();
			yield return WaitPlanimatorState(planimator, "RaceComplete");
		}
		// After the last race completes, the race header closes and the stage tiles are shown
		// again.
		yield return WaitFor(new ObjectDisappeared("Element-Career-StageTile-0-RaceHeader"));

		for(int i = 0; i < 4; i++)
		{
			yield return WaitFor(new ObjectAppeared("Element-Career-StageTile-" + i));
		}
	}
}
