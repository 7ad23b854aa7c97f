/*
 * Fills the training briefing and uses the base class's car-restriction buttons. For a fake event
 * model, it shows the restricted block, disables racing and looks for a player car matching one of
 * two class tiers. The base class then offers either a car change or the car dealer. For a real
 * event, it shows the distance, the player's best time on that distance, the opponent card and the
 * rewards. The car dealer's shop filter uses the same class tiers as the car search.
 */
using System.Diagnostics.CodeAnalysis;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;
using UnityEngine;

public class EventBriefingTrainingController : EventBriefingWithCarRestrictionsBase
{
    [SerializeField]
    private GameObject eventRestrictedGO;

    [SerializeField]
    private GameObject eventNormalGO;

    [SerializeField]
    private UISprite distanceSprite;

    [SerializeField]
    private UILabel yourBestTimeLabel;

    [SerializeField]
    private UIRect opponentRect;

    [SerializeField]
    private UILabel opponentNameLabel;

    [SerializeField]
    private UILabel opponentTeamLabel;

    [SerializeField]
    private UITexture opponentCarTexture;

    [SerializeField]
    private RewardsView rewardsView;

    /// <summary>
    /// These two class-and-tier pairs serve both the search for a suitable car and the shop filter.
    /// </summary>
    private readonly CarClassTier[] restrictedCarClassTiers = new[]
    {
        new CarClassTier
        {
            CarClass = CarClass.COMPACT_SPORTS,
            Tier = Tier.STREET,
        },
        new CarClassTier
        {
            CarClass = CarClass.STREET_RACER,
            Tier = Tier.STREET,
        },
    };

    protected override EventType EventType => EventType.TRAINING;

    [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1501:StatementMustNotBeOnSingleLine", Justification = "Reviewed. Suppression is OK here.")]
    protected override void InitBriefing()
    {
        // The restriction check runs first, so button states are set even for fake events, which
        // return right after.
        CheckCurrentCarByRestrictions();

        if (EventModel.IsFake)
        {
            return;
        }

        distanceSprite.spriteName = EventModel.Distance.GetSpriteName();
        var distSpriteParent = distanceSprite.transform.parent.GetComponent<NguiLayout>();
        if (distSpriteParent != null)
        {
            distSpriteParent.ForceExecute();
        }

        // The best time shows only when a record exists for this distance and its bestTime field
        // is set. It is converted with Upgrades.FromFixedFloat before formatting; otherwise the
        // label shows the localized "not available" text.
        var playerCarRecords = settings.Profile.PlayerCars.CurrentCar.GetRecord(EventModel.Distance);
        if (playerCarRecords != null && playerCarRecords.__isset.bestTime)
        {
            yourBestTimeLabel.text = EVTELIX.Upgrades.FromFixedFloat(playerCarRecords.BestTime).ToLocalizedSec(3, true);
        }
        else
        {
            yourBestTimeLabel.text = "labelNA".Localize();
        }

        var yourBestTimeLabelParent = yourBestTimeLabel.transform.parent.GetComponent<NguiLayout>();
        if (yourBestTimeLabelParent != null)
        {
            yourBestTimeLabelParent.ForceExecute();
        }

        // With no opponent, the card is hidden, a warning is logged and the rewards view receives
        // null awards.
        if (EventModel.SelectedOpponent != null)
        {
            UIRectVisibilityHelper.SetVisibility(opponentRect, true);
            opponentNameLabel.text = EventModel.SelectedOpponent.Name;
            opponentTeamLabel.text = EventModel.SelectedOpponent.TeamName;
            opponentCarTexture.mainTexture =
                CarAssetManager.GetCarThumbnail(settings.Cars[EventModel.SelectedOpponent.CarId]);
        }
        else
        {
            UIRectVisibilityHelper.SetVisibility(opponentRect, false);
            Debug.LogWarning("!!! WARNING !!! GameEventModel.SelectedOpponent is NULL. " +
                             "This should not be for this EventType, but it is in UI tests.");
        }

        if (!rewardsView.IsNullOrInactive())
        {
            rewardsView.ApplyAwards(EventModel.SelectedOpponent != null ? EventModel.SelectedOpponent.Awards : null);
        }
    }

    [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1502:ElementMustNotBeOnSingleLine", Justification = "Reviewed. Suppression is OK here.")]
    protected override void CheckCurrentCarByRestrictions()
    {
        // For a fake event, the current car is never counted as suitable. HasSuitableCar depends
        // only on whether a car matching restrictedCarClassTiers was found, so the base class
        // shows the change-car button when one exists and the dealer button when none does.
        if (EventModel.IsFake)
        {
            eventRestrictedGO.SetActive(true);
            eventNormalGO.SetActive(false);
            SetRaceButtonEnabled(false);

            SuitableCar = settings.Profile.PlayerCars.GetCarByClassTier(
                restrictedCarClassTiers, CrewManager.CrewRacerActiveCarId);
            HasSuitableCar = SuitableCar != null;
            CurCarIsSuitable = false;
        }
        else
        {
            eventRestrictedGO.SetActive(false);
            eventNormalGO.SetActive(true);
            // For a real event, the current car is always counted as suitable, so the base class
            // enables racing and hides both extra buttons.
            SetRaceButtonActivity(true);
            CurCarIsSuitable = true;
        }

        // The base call has to come after the flags are set, because it reads them.
        base.CheckCurrentCarByRestrictions();
    }

    protected override void SetShopFilter()
    {
        // The base class's OnCarDealer calls this after ShopFilter.Reset.
        ShopFilter.SetClassTiersFilter(restrictedCarClassTiers);
    }
}
