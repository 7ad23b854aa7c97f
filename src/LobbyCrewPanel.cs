/*
 * Holds the racer, manager and promoter crew icons and the click handlers for four crew slots.
 * Init must run first because it injects the managers the other methods use. Each handler shows an
 * unlock ticker while its member is locked, and otherwise opens that member's screen or claims the
 * racer reward.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class LobbyCrewPanel : MonoBehaviour
{
    [Inject]
    private Settings settings;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private CrewManager crewManager;
    [Inject]
    private TickersManager tickersManager;

    [SerializeField]
    private LobbyCrewRacer crewMemberRacer;
    [SerializeField]
    private LobbyCrewManager crewMemberManager;
    [SerializeField]
    private LobbyCrewPromoter crewMemberPromoter;

    public void Init()
    {
        DependencyInjector.Inject(this);

        crewMemberRacer.Init();
        crewMemberManager.Init();
        crewMemberPromoter.Init();
    }

    public void UpdateCrew()
    {
        // Ready marks are recounted first; then each icon reloads its member and redraws.
        crewManager.UpdateReadyMarks();

        crewMemberRacer.FullRefresh();
        crewMemberManager.FullRefresh();
        crewMemberPromoter.FullRefresh();
    }

    public void CrewRacer()
    {
        // For the racer, a click claims a reward directly instead of opening a screen.
        if (crewManager.IsCrewMemberLocked(CrewSpeciality.RACER))
            tickersManager.ShowLocalizedMessage(settings.LocalizeUnlockMessage("labelDriverUnlockTicker", UnlockableContent.CREW_RACER));
        else
            crewManager.ClaimRacerReward();
    }

    public void CrewManager()
    {
        if (crewManager.IsCrewMemberLocked(CrewSpeciality.MANAGER))
            tickersManager.ShowLocalizedMessage(settings.LocalizeUnlockMessage("labelManagerunlockTicker", UnlockableContent.CREW_MANAGER));
        else
            uiManager.Open<VMCrewManager>();
    }

    public void CrewPromoter()
    {
        if (crewManager.IsCrewMemberLocked(CrewSpeciality.PROMOTER))
            tickersManager.ShowLocalizedMessage(settings.LocalizeUnlockMessage("labelPromoterUnlockTicker", UnlockableContent.CREW_PROMOTER));
        else
            uiManager.Open<PromoterController>();
    }

    /// <summary>
    /// The mechanic has a handler here but no icon field; only the other three icons are
    /// initialised and refreshed.
    /// </summary>
    public void CrewMechanic()
    {
        if (crewManager.IsCrewMemberLocked(CrewSpeciality.MECHANIC))
            tickersManager.ShowLocalizedMessage(settings.LocalizeUnlockMessage("labelMechanicUnlockTicker", UnlockableContent.CREW_MECHANIC));
        else
            uiManager.Open<MechanicScreen>();
    }
}
