/*
 * View model that turns a server GameEvent into display fields for one event slot. The constructor
 * injects Settings and GameEventManager, so every subclass has them before Init runs. Init either
 * marks the slot locked or records the event ID and fills the model. UpdateData then runs main
 * data, players and the virtual UpdateSpecificData in that order. Subclasses can therefore
 * overwrite general fields such as IsRaceable or Distance.
 */
using System.Collections.Generic;
using System;

using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class GameEventModel
{
    [Inject]
    protected Settings Settings;

    [Inject]
    protected GameEventManager GameEventManager;

    public Distance Distance = Distance.DISTANCE_0;
    public string DistanceString = string.Empty;


    // Common data
    public string EventName;
    
    public string ErrorMessage;
    
    public bool IsRaceable;

    public bool IsFake;

    public int EventId;

    public bool IsReady;

    public bool IsLocked;
    
    public bool IsCompleted;

    public EventType EventType;
    
    public string UndergroundPrize;
    
    public bool IsReactionRace;
    
    public string StageTempString;
    
    public int TotalStages;
    
    public int CurrentRace;
    
    public bool IsHaveBet;
    
    public int Bet;
    
    public GameEventOpponentModel Player;
    
    public List<GameEventOpponentModel> Opponents;
    
    public GameEventOpponentModel SelectedOpponent;
    
    public string Description;
    
    public bool IsStarted;
    
    public string NumTriesLeft;
    
    public string NumRacesLeft;
    
    public string EntranceFee;
    
    public Texture2D CarBigImage;
    
    public Texture2D CarImage;
    
    public Texture2D BrandImage;

    /// <summary>
    /// Starts as an empty array rather than null, so readers can iterate it before a subclass fills
    /// it.
    /// </summary>
    public int[] CarModelsRequired = new int[0];

    public CarClassTier[] CareerEventCarClassLevelRestriction = new CarClassTier[0];
    
    public string CarName;
    
    public string CarClass;
    
    public int FinalFundsAwardOnWin;
    
    public DateTime? NextActivationTime;
    
    public DateTime? RaceCooldownExpire;

    // CarIntroEvent data
    public int Hashcode;

    public List<int> EventStageNumbers;

    public Dictionary<int, UpgradeBlueprint> BlueprintAwardsForRaces;

    public Dictionary<int, WildCard> WildCardAwardsForRaces;

    public Dictionary<int, Dictionary<Coupon, int>> CouponAwardsForRaces;

    public List<PlacePrize> PlacePrizes;
    
    public GameEventModel()
    {
        // Runs in the base constructor, so injected fields are set for subclass instances as well.
        DependencyInjector.Inject(this);
    }
    

    private void SetLockedState(EventType type, string name)
    {
        IsLocked = true;
        EventType = type;
        EventName = name;
    }


    /// <summary>
    /// With no event, only the locked fields are set and EventId keeps its previous value. With an
    /// event, EventId must be stored before UpdateData, which rejects other IDs.
    /// </summary>
    public void Init(EventType type, GameEvent gameEvent = null)
    {  
        if (gameEvent == null)
        {
            SetLockedState(type, type.ToString().Localize());
        }
        else
        {
            EventId = gameEvent.Id;
            UpdateData(gameEvent);
        }
    }

    public virtual void UpdateData(GameEvent gameEvent)
    {  
        // Updates meant for a different event are ignored, so one event's data cannot leak into
        // another slot.
        if (!gameEvent.Id.Equals(EventId))
        {
            return;
        }

        UpdateMainData(gameEvent);
        UpdatePlayersData(gameEvent);
        UpdateSpecificData(gameEvent);
    }
    

    private void UpdateMainData(GameEvent gameEvent)
    {
        IsLocked = false;
        IsRaceable = gameEvent.IsRaceable;
        IsCompleted = gameEvent.State == EventState.COMPLETED;
        EventType = gameEvent.Type;
        EventName = gameEvent.Name;
        Distance = gameEvent.Distance;
        DistanceString = gameEvent.Distance.Localize();
        IsReactionRace = gameEvent.WithTrafficLight;
        StageTempString = string.Format("{0} {1}", "labelStage".Localize(), gameEvent.RaceCountString);
        TotalStages = gameEvent.RaceCount;
        CurrentRace = gameEvent.Race;
        IsHaveBet = gameEvent.RaceBet > 0;
        Bet = gameEvent.RaceBet;
        Description = string.Empty;

        // Sums the funds of every stage prize into a whole-number string; prizes of 100 and 250
        // give "350", and no prizes give "0".
        int underPrizeCost = 0;
        if (gameEvent.StagePrizes != null)
        {
            foreach (var prize in gameEvent.StagePrizes)
            {
                underPrizeCost += prize.Funds;
            }
        }
        UndergroundPrize = underPrizeCost.ToString("0");

		// A valid race-prepare response replaces the first restriction error with its own, and it
		// clears the message when it reports no error.
		ErrorMessage = GameEventManager.GetRestrictionErrorMessage(gameEvent.FirstRestrictionError);
		if (gameEvent.IsRacePrepareResponseValid() && gameEvent.RacePrepareResponse != null)
        {
            ErrorMessage = gameEvent.RacePrepareResponse.EventRestrictionCheckError != null ? GameEventManager.GetRestrictionErrorMessage(gameEvent.RacePrepareResponse.EventRestrictionCheckError) : string.Empty;
        }
        RaceCooldownExpire = gameEvent.RaceCooldownExpire;
        NextActivationTime = gameEvent.NextActivationTime;
    }

    private string GetCarName(ShortOpponentCar opponentCar)
    {
        var carCache = Settings.Cars[opponentCar.CarId];
        // The car lookup may return null, which yields an empty name.
        return  carCache != null ? carCache.ModelName : string.Empty;
    }

    private void UpdatePlayersData(GameEvent gameEvent)
    {
        // The player row is rebuilt on every update. The opponent list instance is reused and
        // cleared, so existing references to it see the new rows.
        Player = FillPlayer();

        if (Opponents == null)
        {
            Opponents = new List<GameEventOpponentModel>(gameEvent.OpponentsCount);
        }
        else
        {
            Opponents.Clear();
        }
        
        for (int i = 0; i < gameEvent.OpponentsCount; i++)
        {
            FillOpponents(gameEvent, i);
        }

        // For underground challenges and team tournaments, SelectedOpponent is not touched and
        // keeps any earlier value. Otherwise the opponent at index Race is chosen, or null once
        // Race reaches the opponent count.
        if (gameEvent.Type != EventType.UNDERGROUND_CHALLENGE && gameEvent.Type != EventType.TEAM_TOURNAMENT)
        {
            SelectedOpponent = gameEvent.Race < gameEvent.OpponentsCount ? Opponents[gameEvent.Race] : null;    
        }
    }

    private GameEventOpponentModel FillPlayer()
    {
        var profile = Settings.Profile;
        GameEventOpponentModel player = new GameEventOpponentModel();
        player.Name = profile.Username;
        player.ClanLogo = "logo" + profile.Clan;
        player.CountryIcon = "country_" + profile.CountryId;
        var ratingLeg = profile.GetRating(profile.PlayerCars.CurrentCar);
        player.RankIcon = ratingLeg.IconName;
        player.CarName = profile.PlayerCars.CurrentCar.ModelName;
        player.CarId = profile.PlayerCars.CurrentCar.ThriftPlayerCar.CarId;
        player.Awards = new RaceAwardsModel
        {
            RacePrize = 0,
            HaveBlueprintPrize = false,
            HaveTeamPointsPrize = false
        };
        // Both ladder fields are set to -1, as they are for every opponent.
        player.RatingLadderPosition = -1;
        player.RatingLadderTimeMs = -1;
		return player;
    }

    private void FillOpponents(GameEvent gameEvent, int index)
    {
        GameEventOpponentModel oponent = new GameEventOpponentModel();
        
        var shortGame = gameEvent.GetShortOpponentGame(index);
        
        var opponent = shortGame.Opponent;
        var opponentCar = shortGame.OpponentCar;
        
        // An unused game leaves both PassedWin and PassedLose false.
        oponent.PassedWin = shortGame.Used && shortGame.Win;
        oponent.PassedLose = shortGame.Used && !shortGame.Win;
                
        // Position is one-based: the opponent at index 0 shows as 1.
        oponent.Position = index + 1;
        oponent.Name = opponent.Name;
        oponent.TeamName = opponent.TeamName;
        oponent.Logo = opponent.TeamLogo;

        oponent.ClanLogo = "logo" + shortGame.Opponent.Clan;
        oponent.CountryIcon = shortGame.Opponent.CountryIcon;

        // Opponents without a league rating show the initial rating's icon.
        oponent.RankIcon = opponent.LeagueLevelRating != null ? opponent.LeagueLevelRating.IconName : LeagueLevelRating.Initial().IconName;
        oponent.CarName = GetCarName(opponentCar);
        oponent.CarId = opponentCar.CarId;
        oponent.PotentialRank = opponentCar.PotentialRank;

        oponent.Complexity = shortGame.OpponentComplexity;

        if (gameEvent.State == EventState.STARTED || gameEvent.State == EventState.ASSIGNED)
        {
            // Awards are built only for started or assigned events whose prepare response holds an
            // entry at index Race; otherwise Awards stays null.
            var racePrepareRespValid = gameEvent.IsRacePrepareResponseValid() && gameEvent.RacePrepareResponse.RaceCacheObject.RaceAwards != null && gameEvent.RacePrepareResponse.RaceCacheObject.RaceAwards.Count > gameEvent.Race;
            // The award for the current race is shared by every opponent row, while coupons and
            // consumables are read per opponent index.
            var award = racePrepareRespValid ? gameEvent.RacePrepareResponse.RaceCacheObject.RaceAwards[gameEvent.Race] : null;

            if (award != null)
            {
                // The blueprint flag is also set when the event already lists a blueprint for this
                // race, even if the race award does not.
                bool hasBlueprintBeforeStart = gameEvent.BlueprintAwardsForRaces != null && gameEvent.BlueprintAwardsForRaces.ContainsKey(gameEvent.Race);

                var couponPrize = gameEvent.GetCouponsPrize(index);
                int customizationCoupons = couponPrize.ContainsKey(Coupon.CUSTOMIZATION) ? couponPrize[Coupon.CUSTOMIZATION] : 0;

                bool hasWildcardPrize = gameEvent.WildCardAwardsForRaces != null && gameEvent.WildCardAwardsForRaces.ContainsKey(gameEvent.Race);

                oponent.Awards = new RaceAwardsModel
                {
                    RacePrize = award.FundsAward,
                    HaveBlueprintPrize = award.Blueprint || hasBlueprintBeforeStart,
                    HaveWildcardPrize = hasWildcardPrize,
                    HaveTeamPointsPrize = award.TeamPoints > 0,
                    TeamPointsPrize = award.TeamPoints,
                    RewardConsumables = gameEvent.GetConsumablesPrize(index),
                    CustomizationCouponsPrize = customizationCoupons
                };
            }
        }
        oponent.RatingLadderPosition = -1;
        oponent.RatingLadderTimeMs = -1;
        Opponents.Add(oponent);
    }

    /// <summary>
    /// Empty hook that subclasses override; it runs last in UpdateData.
    /// </summary>
    protected virtual void UpdateSpecificData(GameEvent gameEvent)
    {
    }

}
