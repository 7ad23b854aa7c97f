/*
 * Shows a timed offer popup filled entirely from a server notification's parameter list. OnShow
 * closes at once when no notification is set; otherwise it localizes the header, messages,
 * discount and button texts, shows one icon and stores the countdown format and suffix. Update
 * then refreshes the countdown every frame, and the main button closes the popup before opening
 * the premium screen.
 */
using System;
using UnityEngine;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class CustomizableOfferPopupController : NguiScreenController
{
	[SerializeField] private UILabel labelHeader;
	[SerializeField] private UILabel labelMessage1;
	[SerializeField] private UILabel labelDiscount;
	[SerializeField] private UILabel labelMessage2;
	[SerializeField] private UILabel labelTimeLeft;
	[SerializeField] private UILabel labelMainButtonText;

	[SerializeField] private UITexture[] icons;

	/// <summary>
	/// Must be set before showing; OnShow reads parameters 0 to 7 and SetUpIcon reads parameter 10.
	/// </summary>
	public ServerNotification notification;

	private string timeLeftFormat = string.Empty;
	private string timeLeftSuffix = string.Empty;

	protected override void OnShow()
	{
		if (notification == null)
		{
			CloseScreen();
			return;
		} 

		labelHeader.text = notification.Parameters[1].ParseServerLocalization();
		labelMessage1.text = notification.Parameters[2].ParseServerLocalization();
		labelMessage2.text = notification.Parameters[4].ParseServerLocalization();
		int discount = notification.Parameters [0].Value_i32;
		// Parameter 3 is a format string whose {0} receives the integer discount from parameter 0.
		labelDiscount.text = string.Format( notification.Parameters [3].ParseServerLocalization (), discount);
		labelMainButtonText.text = notification.Parameters [7].ParseServerLocalization ();

		SetUpIcon ();

		timeLeftFormat = notification.Parameters[5].ParseServerLocalization();
		timeLeftSuffix = notification.Parameters[6].ParseServerLocalization();
		UpdateTimeLeft();
	}
	
	public override void OnBackPressed()
	{
		CloseScreen();
	}

	public void OnMainButtonPressed()
	{
		CloseScreen(()=>{
			uiManager.Open<PremiumScreen>(null, false);
		});
	}

	private void Update()
	{
		UpdateTimeLeft();
	}

	/// <summary>
	/// Only icons whose GameObject name equals parameter 10 stay active; if none matches, icons[0]
	/// is shown as the fallback.
	/// </summary>
	private void SetUpIcon()
	{
		bool oneIconActive = false;
		string icon = notification.Parameters[10].Value_string;
		
		foreach (UITexture uiTexture in icons)
		{
			bool isIconActive = uiTexture.gameObject.name.Equals(icon);
			uiTexture.gameObject.SetActive( isIconActive );
			if (isIconActive)
			{
				oneIconActive = true;
			}
		}

		if (!oneIconActive)
		{
			icons[0].gameObject.SetActive(true);
		}
	}

	private void UpdateTimeLeft()
	{
		// If either text is missing, the label is blanked and no countdown appears.
		if (string.IsNullOrEmpty(timeLeftFormat) || string.IsNullOrEmpty(timeLeftSuffix))
		{
			labelTimeLeft.text = string.Empty;
			return;
		}
		// Expiry (a Unix timestamp) minus server time, e.g. 1 day 3 h 20 min gives {0}=1, {1}=3,
		// {2}=20, then a space and the suffix.
		TimeSpan timeDifference = DateUtils.FromUnixTimestamp(notification.ExpirationTime) - settings.CurrentServerTime;
		labelTimeLeft.text = string.Format(timeLeftFormat, (int)timeDifference.TotalDays, timeDifference.Hours, timeDifference.Minutes)+" "+timeLeftSuffix;
	}
}
