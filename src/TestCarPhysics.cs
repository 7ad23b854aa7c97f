/*
 * Replays recorded opponent races from a Thrift data file and checks that the local physics
 * reproduces each recorded race time. Init swaps in a mock event manager whose StartRace returns
 * the opponent game held in a static field, so each check sets that field before loading its race.
 * PhysicsTest runs CheckData once per entry, in order. CheckData builds the cars and a training
 * event, loads a ValidatePhysicsRace scene, presses the accelerator and waits for a finish
 * callback. Failures are appended to errorMessage and thrown together after every entry has run.
 */
using System;
using System.Collections;
using System.IO;
using EVTELIX;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;
using System.Collections.Generic;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Util;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TestCarPhysics : UITestWithRaces
{
	UIManager uiManager;
	Settings settings;
	MockGameEventManager gameEventManager;
	ApplicationEventDispatcher applicationEventDispatcher;
	bool opponentFinished;
	
	string errorMessage = string.Empty;

	/// <summary>
	/// Answers StartRace offline without a server and attaches the static opponentGame, so the race
	/// replays that recorded opponent.
	/// </summary>
	class MockGameEventManager : OfflineGameEventManager
	{
		public static OpponentGame opponentGame;
		
		public override void StartRace(GameEvent gameEvent, Action onSuccess, Action onError)
		{
			InitPrepareResponse(gameEvent);

			RaceStartResponse response = new RaceStartResponse
			{
				RepairCost = 0,
				MaintenanceCost = 0,
				RaceCacheSigned = offlineModeManager.CreateRaceCacheSigned(),
				OpponentGame = opponentGame
			};

			gameEvent.RaceStartResponse = response;

			onSuccess();
		}
	}

	[UISetUp]
	public void Init()
	{
		uiManager = DependencyInjector.Resolve<UIManager>();
		settings = DependencyInjector.Resolve<Settings>();
	
		gameEventManager = new MockGameEventManager();
		// This must run before any race starts, or StartRace would not return the test's opponent
		// game.
		DependencyInjector.ReplaceComponent<GameEventManager>(gameEventManager);

		applicationEventDispatcher = DependencyInjector.Resolve<ApplicationEventDispatcher>();
	}

	[TestPhysics]
	public IEnumerable RunPhysicsTest()
	{
		yield return StartCoroutine(PhysicsTest());
	}

	/// <summary>
	/// Shared by every CheckData run and never reset, so one failed entry still makes the final
	/// throw happen.
	/// </summary>
	bool isTestFailed;
	float finishedTime;
	IEnumerator PhysicsTest()
	{
		var checkedCarIndex = 0;
		ValidatePhysicsTestDataList verificationData;
		verificationData = LoadOpponentGameFromFile(Distance.DISTANCE_1_2);

		var continueCheck=true;
		while(continueCheck)
		{
			// Entries run one after another, and an empty DataList is indexed at 0 before the
			// count is checked.
			yield return StartCoroutine(CheckData(verificationData.DataList[checkedCarIndex]));
            checkedCarIndex++;
            if(checkedCarIndex >= verificationData.DataList.Count)
            	continueCheck = false;
		}

		if (isTestFailed)
			throw new Exception(errorMessage);
	}

	IEnumerator CheckData(ValidatePhysicsTestData validationData)
	{
		finishedTime = 0;
		opponentFinished = false;
		// Set before the race loads because the mock StartRace reads it.
		MockGameEventManager.opponentGame = validationData.OpponentGame;
		
		if (validationData.OpponentGame.OpponentCar.CarId != validationData.StockCar.Id)
		{
			isTestFailed = true;
			errorMessage += "\n-----Opponent CarId and StockCar Id in thrift file dont match!-----";
			errorMessage += "\nvalidationData.OpponentGame.OpponentCar.CarId = " + validationData.OpponentGame.OpponentCar.CarId;
			errorMessage += "\nvalidationData.StockCar.Id = "+validationData.StockCar.Id;
			errorMessage += "\n----------------------------------------------";
			// Skips only this entry, and later entries are still checked.
			yield break;
		}

		validationData.StockCar.Id = validationData.OpponentGame.OpponentCar.CarId;
		settings.Cars.AddCar(new Car(validationData.StockCar));

		var stockCar = offlineModeManager.CreateStockCar("alfa_gt_v6", "Test Car");
		settings.Cars.AddCar(stockCar);

		var playerCar = offlineModeManager.CreatePlayerCar(stockCar);
		settings.Profile.PlayerCars.Add(playerCar);
		settings.Profile.PlayerCars.CurrentCar = playerCar;

		gameEventManager.LoadEventsForCurrentCar();

		var gameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType.TRAINING);
		gameEvent.ManualDistance = validationData.OpponentGame.RaceDetails.Distance;
		gameEvent.RaceTrack = RaceTrack.AmsterdamNight;

		applicationEventDispatcher.FireOnGameEventsSync(settings.Profile.PlayerCars.CurrentCar);
		gameEventManager.CheckAndResetPrepares();
		settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventType.TRAINING;
		
		uiManager.LoadRace<ValidatePhysicsRace>(gameEvent.RaceTrack);
		yield return WaitFor(new SceneLoadedStartsWith("Race"));

		var physRace = FindObjectOfType<ValidatePhysicsRace>().GetComponent<ValidatePhysicsRace>();
		physRace.opponentFinished = SetOpponentFinished;
        physRace.onPlayerFinished = SetPlayerFinished;

		yield return StartCoroutine(StartRaceScene());
		yield return StartCoroutine(StartRace());
		
		// Polls once per physics step until either finish callback fires.
		while(!opponentFinished)
			yield return new WaitForFixedUpdate();

		// RaceTime is in milliseconds and finishedTime is in seconds, so the tolerance is 1 ms: a
		// recorded 12345 against 12.3456 s gives a difference of 0.6, which passes.
		if (Math.Abs(validationData.OpponentGame.RaceDetails.RaceTime - (finishedTime * 1000)) > 1)
		{
			errorMessage += "\nTest Failed for car: "+validationData.StockCar.AssetName;
			errorMessage += "\nExpected Race Time = " + (validationData.OpponentGame.RaceDetails.RaceTime / 1000f);
			errorMessage += "\nAchieved Race Time = " + finishedTime;
			errorMessage += "\nTime Difference = " + Math.Abs(finishedTime - (validationData.OpponentGame.RaceDetails.RaceTime / 1000f));
			errorMessage += "\n--------------------------------------------";
			isTestFailed = true;
		}
	}

	/// <summary>
	/// Ends the wait with a time of 0, so the comparison fails for any recorded time above 1 ms.
	/// </summary>
	void SetPlayerFinished()
	{
		opponentFinished = true;
		finishedTime = 0;
	}

	void SetOpponentFinished(float time)
	{
		opponentFinished = true;
		finishedTime = time;
	}

	protected IEnumerator StartRace()
	{
		var hud = FindObjectOfType<DragHud>();
		yield return WaitFor(() => hud.Shown);

		yield return Press("Canvas/Hud/Button-Accelerator");
	}

	public ValidatePhysicsTestDataList LoadOpponentGameFromFile(Distance distance)
	{
		// Any distance value not listed in the switch falls back to the 1/8 file.
		var distanceString = "_1_8.bytes";
		switch (distance)
		{
			case Distance.DISTANCE_1:
				distanceString = "_1.bytes";
				break;
			
			case Distance.DISTANCE_1_2:
				distanceString = "_1_2.bytes";
				break;
			
			case Distance.DISTANCE_1_4:
				distanceString = "_1_4.bytes";
				break;
			
			case Distance.DISTANCE_1_8:
				distanceString = "_1_8.bytes";
				break;
		}
		var folder = "opponentGames";

		// For DISTANCE_1_2 this gives Assets\Code\Tests\ValidatePhysics\opponentGames_1_2.bytes,
		// which is resolved against the working directory.
		var path = "Assets\\Code\\Tests\\ValidatePhysics\\" + folder + distanceString;
		// Loading also sets the distance on the opponent of the current career race.
		settings.Profile.Career.CurrentStage.Races[settings.Profile.Career.CurrentRaceNr].Opponent.Distance = distance;
		var validateTestData = Serialization.ReadCompactThrift<ValidatePhysicsTestDataList>(new FileStream(path, FileMode.Open));
		return validateTestData;
	}
}
