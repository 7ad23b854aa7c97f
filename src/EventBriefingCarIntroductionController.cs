/*
 * Fills the car introduction briefing from the event model. InitBriefing casts EventModel to
 * GameCarIntroEventModel, then sets the car image, name, class sprite, races left, rank and
 * distance sprite. It shows the opponent panel and rewards only when an opponent is selected.
 * OnShow then opens the car introduction presentation popup through the injected PopupsManager.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Car introduction briefing: the introduced car, its class, the races left in the current stage,
/// the player's rank, the next opponent and what the next race pays.
/// </summary>
public class EventBriefingCarIntroductionController : EventBriefingBase
{
    [Inject]
    private PopupsManager popupsManager;

    [SerializeField]
    private UITexture carTexture;

    [SerializeField]
    private UILabel carNameLabel;

    [SerializeField]
    private UISprite carClassSprite;

    [SerializeField]
    private UILabel racesLeftLabel;

    [SerializeField]
    private UILabel rankLabel;

    [SerializeField]
    private UISprite distanceSprite;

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

    protected override EventType EventType => EventType.CAR_INTRODUCTION;

    protected override void InitBriefing()
    {
        // The cast throws if the base class holds a model of any other type.
        var carIntroModel = (GameCarIntroEventModel)EventModel;

        carTexture.mainTexture = carIntroModel.CarBigImage;
        carNameLabel.text = carIntroModel.CarName;
        carClassSprite.spriteName = carIntroModel.CarClass;
        racesLeftLabel.text = carIntroModel.NumRacesLeft;
        // A rank of zero or below means no rank yet, as on the tile.
        rankLabel.text = carIntroModel.CarIntroInfo == null || carIntroModel.CarIntroInfo.Rank <= 0
            ? "labelNA".Localize()
            : carIntroModel.CarIntroInfo.Rank.ToString();
        distanceSprite.spriteName = carIntroModel.Distance.GetSpriteName();

        // The distance sprite's parent layout is re-run at once, so its siblings line up with the
        // new sprite size. Without it the layout would keep the old size until its next pass.
        var distanceLayout = distanceSprite.transform.parent.GetComponent<NguiLayout>();
        if (distanceLayout != null)
        {
            distanceLayout.ForceExecute();
        }

        if (carIntroModel.SelectedOpponent != null)
        {
            UIRectVisibilityHelper.SetVisibility(opponentRect, true);
            opponentNameLabel.text = carIntroModel.SelectedOpponent.Name;
            opponentTeamLabel.text = carIntroModel.SelectedOpponent.TeamName;
            // The opponent's CarId indexes settings.Cars to find the car whose thumbnail is shown.
            opponentCarTexture.mainTexture =
                CarAssetManager.GetCarThumbnail(settings.Cars[carIntroModel.SelectedOpponent.CarId]);
        }
        else
        {
            UIRectVisibilityHelper.SetVisibility(opponentRect, false);
        }

        // When there is no opponent, ApplyAwards receives null. A missing or inactive rewards view
        // is skipped.
        if (!rewardsView.IsNullOrInactive())
        {
            rewardsView.ApplyAwards(carIntroModel.SelectedOpponent != null ? carIntroModel.SelectedOpponent.Awards : null);
        }
    }

    protected override void OnShow()
    {
        // The base OnShow runs first, and only then the presentation popup opens on top.
        base.OnShow();
        popupsManager.ShowCarIntroPresentationPopup();
    }
}
