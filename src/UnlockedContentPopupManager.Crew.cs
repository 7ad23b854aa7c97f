// The crew popups' action button: each opens its crew member's screen in the lobby.
public partial class UnlockedContentPopupManager
{
	[Inject]
	private CrewManager crewManager;

	private void OpenMechanicQuest()
	{
		uiManager.LoadScene<MechanicScreen>(SceneName.Lobby);
	}

	private void OpenPromoterQuest()
	{
		uiManager.LoadScene<PromoterController>(SceneName.Lobby);
	}

	private void OpenManagerQuest()
	{
		uiManager.LoadScene<VMCrewManager>(SceneName.Lobby);
	}

	// The racer has no screen of its own: as in the lobby's crew panel, its reward is claimed.
	private void OpenRacerQuest()
	{
		crewManager.ClaimRacerReward();
	}
}
