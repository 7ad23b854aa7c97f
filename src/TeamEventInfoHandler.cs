using UnityEngine;

/// <summary>
/// The team event a registered player races in: what it asks of the cars, the races left, the
/// points the team collected and what the next race pays.
/// </summary>
public class TeamEventInfoHandler : MonoBehaviour
{
    [SerializeField]
    private TeamEventIconHandler iconHandler;

    [SerializeField]
    private UILabel restRacesLabel;

    [SerializeField]
    private UILabel pointsCollectedLabel;

    [SerializeField]
    private RewardsView rewardsView;

    public void Init(GameTeamEventModel model)
    {
        TeamEventInfoModel teamEvent = model.TeamEvent;
        iconHandler.Init(teamEvent.Name, teamEvent.RequireClasses, teamEvent.RequireCarId);
        restRacesLabel.text = teamEvent.RestRacesInfo;
        pointsCollectedLabel.text = teamEvent.PointsCollected.ToString();
        // With no opponent for the next race, its prizes are not known.
        rewardsView.ApplyAwards(model.SelectedOpponent != null ? model.SelectedOpponent.Awards : null);
    }
}
