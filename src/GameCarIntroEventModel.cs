/*
 * View model for a car-introduction event. It picks the featured car, loads its tile textures with
 * generic fallbacks, and works out the position within the current stage. The stage award tables
 * are copied from the event.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class GameCarIntroEventModel : GameEventModel
{
    public CarIntroEventInfo CarIntroInfo;

    protected override void UpdateSpecificData(GameEvent gameEvent)
    {
        // Falls back to the stock car of the player's current car when the event names no car.
        var car = Settings.Cars[gameEvent.GetCarIntroCarId() ?? Settings.Profile.PlayerCars.CurrentCar.StockCar.Id];

        CarIntroInfo = gameEvent.CarIntroInfo;

        CarName = car.ModelName;
        CarImage = Resources.Load<Texture2D>("EventTiles/CarIntroduction-" + car.AdditionalAssetName);
        // A missing per-car texture logs a warning and falls back to the generic tile; the big
        // image below follows the same rule.
        if (CarImage == null)
        {
            Debug.LogWarning("Can't find texture EventTiles/CarIntroduction-" + car.AdditionalAssetName);
            CarImage = Resources.Load<Texture2D>("EventTiles/CarIntroduction");
        }
        CarBigImage = Resources.Load<Texture2D>("EventTiles/CarIntroduction_Big-" + car.AdditionalAssetName);
        if (CarBigImage == null)
        {
            Debug.LogWarning("Can't find texture EventTiles/CarIntroduction_Big-" + car.AdditionalAssetName);
            CarBigImage = Resources.Load<Texture2D>("EventTiles/CarIntroduction_Big");
        }
        CarClass = car.CarClassTier.GetIconName();
        CarModelsRequired = new[] {car.Id};

        if (gameEvent.State != EventState.COMPLETED)
        {
            // EventStagesNumbers acts as cumulative last-race indices. With stages [2,5], Race 4
            // and stage 1, this gives 5-(2+1)=2 and 5-2=3, so "2/3"; at stage 0 with Race 1 it
            // gives 2 and 2+1=3. For completed events the field is left unchanged.
            var stageIndex = CarIntroInfo == null ? 0 : CarIntroInfo.CurrentEventStage;
            var numRacesLeft = gameEvent.Race + 1;
            numRacesLeft -= stageIndex == 0 ? 0 : gameEvent.EventStagesNumbers[stageIndex - 1] + 1;
            var numStageRaces = gameEvent.EventStagesNumbers[stageIndex];
            numStageRaces -= stageIndex == 0 ? -1 : gameEvent.EventStagesNumbers[stageIndex - 1];

            NumRacesLeft = string.Format("{0}/{1}", numRacesLeft, numStageRaces);
        }

        this.EventStageNumbers = gameEvent.EventStagesNumbers;
        this.BlueprintAwardsForRaces = gameEvent.BlueprintAwardsForRaces;
        this.WildCardAwardsForRaces = gameEvent.WildCardAwardsForRaces;
        this.CouponAwardsForRaces = gameEvent.CouponAwardsForRaces;
        this.PlacePrizes = gameEvent.PlacePrizes;
    }
}
