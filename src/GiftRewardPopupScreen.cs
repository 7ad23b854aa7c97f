using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class GiftRewardPopupScreen : PlanimatedScreen
{
	[Inject] RewardsManager rewardsManager;
	[Inject] UIAssetManager uiAssetManager;

	[SerializeField] Text headerTxt;
	[SerializeField] Text bodyTxt;
	[SerializeField] Transform prizeRoot;
	[SerializeField] RawImage characterImage;

	Action onAccepted;

	/// <summary>
	/// The prize is spawned with grouping on by default.
	/// </summary>
	public void Init(string headerText, string bodyText, Prize prize, string characterName, Action onAccepted)
	{
		DependencyInjector.Inject(this);

		this.onAccepted = onAccepted;
		headerTxt.text = headerText;
		bodyTxt.text = bodyText;

		rewardsManager.SpawnReward<BigRewardController>(
			prize,
			prizeRoot,
			new PrizeExtention.ExtractPrizeConfig()
			{
				DefaultShouldGroup = true,
			}
		);

		// The character texture is loaded by name from the Characters folder.
		characterImage.texture = uiAssetManager.LoadTexture2D("Characters/" + characterName);
	}

	public void OnAcceptedPressed()
	{
		CloseScreen(onAccepted);
	}

	/// <summary>
	/// Back acts like accept, so onAccepted runs whichever way the popup closes.
	/// </summary>
	public override void OnBackPressed()
	{
		OnAcceptedPressed();
	}
}
