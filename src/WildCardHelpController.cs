/*
 * Help popup that sets its localized title once on awake and closes itself on back.
 */
using UnityEngine;

public class WildCardHelpController : NguiScreenController
{
	[Inject]
	private GameEventManager gameEventManager;

	[SerializeField]
	private UILabel popupTitleLabel;

	protected override void OnAwake()
	{
		popupTitleLabel.text = "labelWEFeature4".Localize();
	}

	public override void OnBackPressed()
	{
		CloseScreen();
	}
}
