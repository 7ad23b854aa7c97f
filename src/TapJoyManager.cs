/*
 * Runs the Tapjoy offer flow. It connects if needed, sets the user ID, requests the placement's
 * content and shows it. After the user dismisses the content, it asks the server whether a reward
 * was granted. Connect and SetUserId subscribe to the matching Tapjoy success event, and the
 * handler unsubscribes when it fires, so the chain advances one step per event. Failures at any
 * stage go to OnFailure with the Tapjoy offer type.
 */
using System;
using TapjoyUnity;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;

public class TapJoyManager : VideoOffersManager
{
		private TJPlacement mainPlacement;
		private const string PLACEMENT_NAME = "MenuButton";
		private EVTELIX.Network.Thrift.Model.VideoOfferConfirmRequest tapjoyConfirmRequest;

		protected override void Init()
		{
				Tapjoy.OnConnectFailure += () =>
				{
						// Connection and user-ID failures pass false here, unlike request and
						// video errors.
						OnFailure("Tapjoy.OnConnectFailure", EVTELIX.Network.Thrift.Model.VideoOfferType.FREE_GOLD_TAPJOY, false);
				};
				Tapjoy.OnSetUserIDFailure += (error) =>
				{
						OnFailure("TapJoy.SetUserIDFailure: " + error, EVTELIX.Network.Thrift.Model.VideoOfferType.FREE_GOLD_TAPJOY, false);
				};
				TJPlacement.OnContentDismiss += ContentDismiss;
				TJPlacement.OnRequestSuccess += RequestSuccess;
				TJPlacement.OnRequestFailure += (TJPlacement placement, string error) =>
				{
						OnFailure("TapJoy.OnRequestFailure: " + error, EVTELIX.Network.Thrift.Model.VideoOfferType.FREE_GOLD_TAPJOY);
				};
				TJPlacement.OnVideoError += (TJPlacement placement, string error) =>
				{
						OnFailure("TapJoy.OnVideoError: " + error, EVTELIX.Network.Thrift.Model.VideoOfferType.FREE_GOLD_TAPJOY);
				};
		}

		[Inject]
		private SystemTools systemTools;

		public override void ActivateTapJoy()
		{
				if (!IsActive(VideoOfferType.FREE_GOLD_TAPJOY))
				{
						OnFailure("Ad is not active", VideoOfferType.FREE_GOLD_TAPJOY);
						return;
				}
				// Input is locked before the asynchronous chain starts.
				inputLock = uiManager.LockInput();
				if (!Tapjoy.IsConnected)
				{
						Connect();
				}
				else
				{
						SetUserId();
				}
		}

		public override void TryGetTapjoyReward()
		{
				tapjoyConfirmRequest = new EVTELIX.Network.Thrift.Model.VideoOfferConfirmRequest();
				tapjoyConfirmRequest.Type = VideoOfferType.FREE_GOLD_TAPJOY;
				client.Send<EVTELIX.Network.Thrift.Model.VideoOfferConfirmRequest, EVTELIX.Network.Thrift.Model.VideoOfferConfirmResponse>(Operation.VIDEO_OFFER, tapjoyConfirmRequest, (EVTELIX.Network.Thrift.Model.VideoOfferConfirmResponse response) =>
					{
							if (response.__isset.award)
									ShowTicker(true, VideoOfferType.FREE_GOLD_TAPJOY);
							Reset(true);
					}, (Exception ex) =>
					{
							Reset(true);
					}, false);
		}

		private void Connect()
		{
				Tapjoy.OnConnectSuccess += ConnectSuccess;
				Tapjoy.Connect("YOUR_TAPJOY_SDK_KEY");
		}

		private void ConnectSuccess()
		{
				Tapjoy.OnConnectSuccess -= ConnectSuccess;
				SetUserId();
		}

		private void SetUserId()
		{
				Tapjoy.OnSetUserIDSuccess += SetUserIDSuccess;
				// The user ID joins the profile ID and platform number; for example, profile 42 on
				// platform 2 gives "42_2".
				Tapjoy.SetUserID(settings.Profile.Id + "_" + (int)systemTools.GetPlatform());
		}

		private void SetUserIDSuccess()
		{
				Tapjoy.OnSetUserIDSuccess -= SetUserIDSuccess;
				// The placement is created once and reused for later requests.
				if (mainPlacement == null)
				{
						mainPlacement = TJPlacement.CreatePlacement(PLACEMENT_NAME);
				}
				mainPlacement.RequestContent();
		}

		private void RequestSuccess(TJPlacement placement)
		{
				// Only content for this placement is shown; any other successful request is
				// reported as unavailable.
				if (placement.IsContentAvailable() && (placement.GetName() == PLACEMENT_NAME))
				{
						// The flag is kept in cross-session profile data while content is shown
						// and cleared on dismiss.
						settings.Profile.CrossSessionData.TapjoyInProgress = true;
						placement.ShowContent();
				}
				else
				{
						OnFailure("Content unavailable.", VideoOfferType.FREE_GOLD_TAPJOY);
				}
		}

		private void ContentDismiss(TJPlacement placement)
		{
				settings.Profile.CrossSessionData.TapjoyInProgress = false;
				// Dismissal, not completion, triggers the server check. The ticker shows only when
				// the response has an award, and Reset(true) runs either way.
				TryGetTapjoyReward();
		}
}
