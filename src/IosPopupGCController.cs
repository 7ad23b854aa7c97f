/*
 * Popup asking whether to keep playing as the current player or load a different player id. Init
 * stores both callbacks and fills the localized button and description texts. Stay and Login close
 * the screen with the matching callback, while back closes it with neither.
 */
using System;
using UnityEngine;

public class IosPopupGCController : NguiScreenController
{
	[SerializeField]
	protected UILabel buttonLoginLabel;

	[SerializeField]
	protected UILabel buttonStayLabel;

	[SerializeField]
	protected UILabel buttonActionDesc;

	private Action onStay;

	private Action onLogin;

	public void Init(string currentPlayerId, string currentLicense, string changedPlayerId, Action onLoginUser, Action onStayExistingUser)
	{
		this.onLogin = onLoginUser;
		this.onStay = onStayExistingUser;
		this.buttonStayLabel.text = "buttonPlayAs1".Localize(new object[]
		{
			currentPlayerId
		});
		this.buttonLoginLabel.text = "buttonLoad1".Localize(new object[]
		{
			changedPlayerId
		});
		this.buttonActionDesc.text = "labelGCChangeOrLoad".Localize(new object[]
		{
			currentPlayerId,
			currentLicense,
			changedPlayerId
		});
	}

	public void Stay()
	{
		this.CloseScreen(this.onStay);
	}

	public void Login()
	{
		this.CloseScreen(this.onLogin);
	}

	public override void OnBackPressed()
	{
		this.CloseScreen();
	}
}
