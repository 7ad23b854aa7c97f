/*
 * Fills the opponent card of a career event from its selected opponent. It shows the opponent's
 * car thumbnail and name, and shows the bet image and info only when the event has a bet. It also
 * sets a difficulty label with a colour and, if a boss icon container exists, shows only the icon
 * for the next stage. Layouts are re-run right after their text changes so they fit the new
 * content.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using NguiLayouts;
using UnityEngine;

public class CareerOpponentView : MonoBehaviour
{
	[Inject]
	private CarAssetManager carAssetManager;

	[Inject]
	private Settings settings;

	[SerializeField]
	private UITexture opponentCarThumbnail;

	[SerializeField]
	private UILabel opponentNameLabel;

	[SerializeField]
	private GameObject betImage;

	[SerializeField]
	private GameObject betInfo;

	[SerializeField]
	private UILabel betLabel;

	[SerializeField]
	private UILabel difficultyLabel;

	[SerializeField]
	private NguiLayout difficultyLayout;

	[SerializeField]
	private Transform bossIconsContainer;

	public void Init(GameEventModel gameEvent)
	{
		DependencyInjector.Inject(this);
		GameEventOpponentModel selectedOpponent = gameEvent.SelectedOpponent;
		opponentCarThumbnail.mainTexture = carAssetManager.GetCarThumbnail(settings.Cars[selectedOpponent.CarId]);
		// Upper-cases the name and doubles each space, so "ace racer" becomes "ACE  RACER".
		opponentNameLabel.text = selectedOpponent.Name.ToUpperInvariant().Replace(" ", "  ");
		betImage.SetActive(gameEvent.IsHaveBet);
		betInfo.SetActive(gameEvent.IsHaveBet);
		betLabel.text = gameEvent.Bet.ToString();
		// The bet label's parent layout, when present, is executed at once so it fits the new bet
		// text.
		NguiLayout component = betLabel.transform.parent.GetComponent<NguiLayout>();
		if (component != null)
		{
			component.ForceExecute();
		}
		// Any complexity other than EASY or HARD shows as normal in yellow.
		switch (gameEvent.SelectedOpponent.Complexity)
		{
		case OpponentComplexity.EASY:
			difficultyLabel.text = "labelEasy".Localize();
			difficultyLabel.color = Color.green;
			break;
		case OpponentComplexity.HARD:
			difficultyLabel.text = "labelHard".Localize();
			difficultyLabel.color = Color.red;
			break;
		default:
			difficultyLabel.text = "labelNormal".Localize();
			difficultyLabel.color = Color.yellow;
			break;
		}
		if (difficultyLayout != null)
		{
			difficultyLayout.ForceExecute();
		}
		if (bossIconsContainer != null)
		{
			// Only the child whose name matches the next stage number stays active, so
			// CurrentStageNr 2 keeps "Texture-Stage-3" and hides the others.
			string text = "Texture-Stage-" + (settings.Profile.Career.CurrentStageNr + 1);
			for (int i = 0; i < bossIconsContainer.childCount; i++)
			{
				Transform child = bossIconsContainer.GetChild(i);
				child.gameObject.SetActive(child.name.Equals(text));
			}
		}
	}
}
