/*
 * Fills the underground challenge briefing. It toggles completed and uncompleted views and, when
 * uncompleted, started and not-started sub-views, using text the event model already formats.
 * Enter, continue and claim close this screen and open the next step. Continue first prepares the
 * race under an input lock when no valid prepare response exists. The distance setters change the
 * challenge distance and call OnStart to rebuild the screen.
 */
using System.Diagnostics.CodeAnalysis;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class EventBriefingUndergroundChallengeController : EventBriefingBase
{
    [SerializeField]
    private GameObject completedObject;

    [SerializeField]
    private GameObject uncompletedObject;

    [SerializeField]
    private GameObject startedObject;

    [SerializeField]
    private GameObject notStartedObject;

    [SerializeField]
    private GameObject distanceObject;

    [SerializeField]
    private GameObject eventInfoObject;

    [SerializeField]
    private UILabel eventLockedLabel;

    [SerializeField]
    private UILabel enterPriceLabel;

    [SerializeField]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1652:EnableXmlDocumentation",
        Justification = "Reviewed. Suppression is OK here.")]
    private UILabel undergroundPrizeLabel;

    [SerializeField]
    private UITexture[] carModelTextures;

    [SerializeField]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1652:EnableXmlDocumentation",
        Justification = "Reviewed. Suppression is OK here.")]
    private UITexture[] carBrandTextures;

    [SerializeField]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1652:EnableXmlDocumentation",
        Justification = "Reviewed. Suppression is OK here.")]
    private UILabel[] carModelNames;

    [SerializeField]
    private UILabel distanceLabel;

    [SerializeField]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1652:EnableXmlDocumentation",
        Justification = "Reviewed. Suppression is OK here.")]
    private UILabel racesLeftLabel;

    [SerializeField]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1652:EnableXmlDocumentation",
        Justification = "Reviewed. Suppression is OK here.")]
    private UILabel triesLeftLabel;

    [SerializeField]
    private GameObject distance14MarkGO;

    [SerializeField]
    private GameObject distance12MarkGO;

    [SerializeField]
    private NoBindingButton buttonReturn;

    protected override EventType EventType => EventType.UNDERGROUND_CHALLENGE;

    protected override void InitBriefing()
    {
        completedObject.SetActive(EventModel.IsCompleted);
        uncompletedObject.SetActive(!EventModel.IsCompleted);

        // The loop is bounded by carModelTextures, so the brand texture and name arrays need at
        // least as many elements.
        for (int i = 0; i < carModelTextures.Length; i++)
        {
            carModelTextures[i].mainTexture = EventModel.CarImage;
            carBrandTextures[i].mainTexture = EventModel.BrandImage;
            carModelNames[i].text = EventModel.CarName;
        }

        // Any distance other than these two hides both marks.
        distance14MarkGO.SetActive(EventModel.Distance == Distance.DISTANCE_1_4);
        distance12MarkGO.SetActive(EventModel.Distance == Distance.DISTANCE_1_2);

        // When the event is completed, the objects in this block are not touched and keep their
        // earlier state.
        if (!EventModel.IsCompleted)
        {
            startedObject.SetActive(EventModel.IsStarted);
            notStartedObject.SetActive(!EventModel.IsStarted);

            if (EventModel.IsStarted)
            {
                distanceLabel.text = EventModel.DistanceString;
                racesLeftLabel.text = EventModel.NumRacesLeft;
                triesLeftLabel.text = EventModel.NumTriesLeft;
            }
            else
            {
                // The distance chooser is visible only while the event is not ready.
                distanceObject.SetActive(!EventModel.IsReady);
                enterPriceLabel.text = EventModel.EntranceFee;
            }

            // A raceable event shows the prize; otherwise the locked label shows the event
            // description.
            eventInfoObject.SetActive(EventModel.IsRaceable);
            eventLockedLabel.gameObject.SetActive(!EventModel.IsRaceable);

            if (EventModel.IsRaceable)
            {
                undergroundPrizeLabel.text = EventModel.UndergroundPrize;
            }
            else
            {
                eventLockedLabel.text = EventModel.Description;
            }
        }

        // Both buttons follow raceability, whether or not the event is completed.
        buttonReturn.SetEnabled(EventModel.IsRaceable);
        SetRaceButtonEnabled(EventModel.IsRaceable);
    }

    public void OnEnterUndergroundChallenge()
    {
        // If no manual distance is set, it defaults to the event's distance, so the confirmation
        // popup always has one. An existing manual choice is kept.
        GameEvent gameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType);
        if (!gameEvent.ManualDistance.HasValue)
        {
            gameEvent.ManualDistance = gameEvent.Distance;
        }

        CloseScreen(() => uiManager.Open<VMUndergroundConfirmationPopup>());
    }

    public void OnContinueUndergroundChallenge()
    {
        GameEvent gameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType);
        // With a valid prepared response, the ready room opens directly. Otherwise a raceable
        // event is prepared first, and a non-raceable one does nothing.
        if (gameEvent.IsRacePrepareResponseValid())
        {
            CloseScreen(() => uiManager.Open<VMUndergroundReadyRoom>());
            return;
        }

        if (!gameEvent.IsRaceable)
        {
            return;
        }

        // Input stays locked until the prepare callback runs, and it is unlocked before the screen
        // closes.
        UIManager.InputLock inputLock = uiManager.LockInput();
        GameEventManager.PrepareRace(gameEvent, () =>
        {
            inputLock.Unlock();

            CloseScreen(() => uiManager.Open<VMUndergroundReadyRoom>());
        });
    }

    public void OnClaimPrizeUndergroundChallenge()
    {
        CloseScreen(() => uiManager.Open<UndergroundResultsController>());
    }

    public void SetDistance14()
    {
        GameEventManager.ChangeUndergroudChallengeDistance(Distance.DISTANCE_1_4);
        // OnStart re-runs the briefing so the new distance mark shows.
        OnStart();
    }

    public void SetDistance12()
    {
        GameEventManager.ChangeUndergroudChallengeDistance(Distance.DISTANCE_1_2);
        OnStart();
    }
}
