using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// List item for one request to join the team: the applicant's name and best rank, loaded from
/// the short profile, and the accept and reject buttons, which the requests screen answers.
/// </summary>
public class TeamJoinRequestsItemSubcontroller : MonoBehaviour
{
	[SerializeField]
	private UILabel usernameLabel;
	[SerializeField]
	private UISprite rankSprite;

	[Inject]
	private ShortProfileManager shortProfileManager;

	private TeamJoinPetition joinTeamRequest;

	public void Init(TeamJoinPetition joinTeamRequest)
	{
		DependencyInjector.Inject(this);

		this.joinTeamRequest = joinTeamRequest;
		usernameLabel.text = string.Empty;
		rankSprite.spriteName = LeagueLevelRating.Initial().IconName;

		// The row may have been reused for another request by the time the profile arrives.
		shortProfileManager.GetShortProfile(joinTeamRequest.UserId, delegate(ShortProfile profile, ShortTeam team)
		{
			if (profile == null || this.joinTeamRequest != joinTeamRequest)
			{
				return;
			}
			usernameLabel.text = profile.Username;
			if (profile.BestLeagueLevelRating != null)
			{
				rankSprite.spriteName = profile.BestLeagueLevelRating.IconName;
			}
		});
	}

	public void OnAcceptPressed()
	{
		GetComponentInParent<TeamRequestsController>().OnAcceptJoinTeamRequestPressed(joinTeamRequest);
	}

	public void OnRejectPressed()
	{
		GetComponentInParent<TeamRequestsController>().OnRejectJoinTeamRequestPressed(joinTeamRequest);
	}
}
