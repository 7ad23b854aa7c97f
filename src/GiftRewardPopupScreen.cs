/*
 * Shows a popup with header and body text, an optional prize spawned under prizeRoot and a
 * character texture, and runs the caller's close callback when the player accepts or presses back.
 */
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
	/// Must be called before the popup is used, since it injects its own dependencies; onClose is
	/// kept for the close, and a reward is spawned only when a prize is given, grouped by default.
	/// </summary>
	public void Init(string headerText, string bodyText, Prize prize = null, string character = null, Action onClose = null)
	{
		DependencyInjector.Inject(this);

		onAccepted = onClose;
		headerTxt.text = headerText;
		bodyTxt.text = bodyText;

		if (prize != null)
		{
			rewardsManager.SpawnReward<BigRewardController>(
				prize,
				prizeRoot,
				new PrizeExtention.ExtractPrizeConfig()
				{
					DefaultShouldGroup = true,
				}
			);
		}

		characterImage.texture = uiAssetManager.LoadTexture2D("Characters/" + character);
	}

	public void OnAcceptedPressed()
	{
		CloseScreen(onAccepted);
	}

	/// <summary>
	/// Back behaves exactly like accept, so the stored callback runs on either path.
	/// </summary>
	public override void OnBackPressed()
	{
		OnAcceptedPressed();
	}
}
