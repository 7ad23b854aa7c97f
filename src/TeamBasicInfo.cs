using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The team's card at the top of the chat: logo, name, rating and the rank that rating reaches.
/// </summary>
public class TeamBasicInfo : MonoBehaviour
{
	[Inject]
	private Settings settings;
	[Inject]
	private UIAssetManager uiAssetManager;

	[SerializeField]
	private TeamLogoController teamLogoController;
	[SerializeField]
	private Text teamNameText;
	[SerializeField]
	private Text teamRatingText;
	[SerializeField]
	private Image teamRankImage;
	[SerializeField]
	private Text teamRankText;

	public void Init(Team team)
	{
		DependencyInjector.Inject(this);

		teamLogoController.Init(team.Logo);
		teamNameText.text = team.Name;
		// A team with no rating set counts as rating 0.
		var rating = team.__isset.rating ? team.Rating : 0;
		teamRatingText.text = rating.ToString();
		var teamRank = TeamRankData.GetTeamRank(rating, settings);
		teamRankImage.sprite = uiAssetManager.LoadSpriteFromAtlas(teamRank.SpriteIcon);
		teamRankText.text = teamRank.RankString;
	}
}
