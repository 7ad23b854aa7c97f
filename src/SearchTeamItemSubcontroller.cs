using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// One row of the team search: logo, name, rank icon and members against the rank's cap.
/// </summary>
public class SearchTeamItemSubcontroller : MonoBehaviour
{
	[SerializeField]
	private TeamLogoApplier teamLogoApplier;
	[SerializeField]
	private UILabel teamNameLabel;
	[SerializeField]
	private UISprite teamRankSprite;
	[SerializeField]
	private UILabel teamMembersLabel;

	public void Init(ShortTeam team, Settings settings)
	{
		var teamRank = TeamRankData.GetTeamRank(team.__isset.rating ? team.Rating : 0, settings);
		teamLogoApplier.Apply(team.Logo);
		teamNameLabel.text = team.Name;
		teamRankSprite.spriteName = teamRank.Icon;
		teamMembersLabel.text = string.Format("{0}/{1}", team.MembersQty, teamRank.MaxMembers);
	}
}
