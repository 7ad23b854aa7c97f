/*
 * Fills the special race set briefing: stage counter, distance, bet indicator, opponent card, bet
 * amount and rewards. A non-empty error message swaps which of two root objects is visible, but
 * every field below is still filled. Layouts are re-run after content changes so their sizes match
 * the new text and toggles.
 */
using System.Diagnostics.CodeAnalysis;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;
using UnityEngine;

public class EventBriefingSpecialRaceSetController : EventBriefingBase
{
    [SerializeField]
    private GameObject whenNoError;

    [SerializeField]
    private GameObject whenError;

    [SerializeField]
    private UILabel stageLabel;

    [SerializeField]
    private UISprite distanceSprite;

    [SerializeField]
    private GameObject semaphoreImage;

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

    [SerializeField]
    private UILabel betLabel;

    [SerializeField]
    private GameObject betInfo;

    protected override EventType EventType => EventType.SPECIAL_RACE_SET;

    [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1501:StatementMustNotBeOnSingleLine", Justification = "Reviewed. Suppression is OK here.")]
    protected override void InitBriefing()
    {
        bool someError = !string.IsNullOrEmpty(EventModel.ErrorMessage);
        whenNoError.SetActive(!someError);
        whenError.SetActive(someError);

        // CurrentRace is zero-based, so the first of five stages (CurrentRace 0, TotalStages 5)
        // shows "1/5" after the localized label.
        stageLabel.text = string.Format("{0}: {1}/{2}", "labelStage".Localize(), EventModel.CurrentRace + 1,
            EventModel.TotalStages);

        distanceSprite.spriteName = EventModel.Distance.GetSpriteName();
        semaphoreImage.SetActive(EventModel.IsHaveBet);

        // Both parent layouts are re-run after the indicator is toggled and the stage text is set,
        // so spacing follows the new content.
        semaphoreImage.transform.parent.GetComponent<NguiLayout>().ForceExecute();
        stageLabel.transform.parent.GetComponent<NguiLayout>().ForceExecute();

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

        betInfo.SetActive(EventModel.IsHaveBet);
        // The bet text is set even when betInfo is hidden.
        betLabel.text = EventModel.Bet.ToString();
        betInfo.GetComponent<NguiLayout>().ForceExecute();

        // Awards are applied only when the rewards view exists and is active.
        if (!rewardsView.IsNullOrInactive())
        {
            rewardsView.ApplyAwards(EventModel.SelectedOpponent != null ? EventModel.SelectedOpponent.Awards : null);
        }

        // The outer layout runs after betInfo's own layout, so it measures betInfo's updated size.
        betInfo.transform.parent.GetComponent<NguiLayout>().ForceExecute();
    }
}
