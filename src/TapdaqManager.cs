/*
 * Shows Tapdaq rewarded videos and claims the reward from the server after the ad closes. Init
 * registers the SDK callbacks once and initialises the SDK. ActivateInternal shows an ad or, if
 * the SDK is not yet initialised, starts it and resets. The validated-reward callback stores the
 * event ID as confirmRequest's order ID, which the claim loop then sends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Tapdaq;
using UnityEngine;

public class TapdaqManager : VideoOffersManager
{
		private const float TIME_BETWEEN_CLAIM_PRIZE_ATTEMPTS = .5f;
		/// <summary>
		/// Guards against adding the static callbacks again when Init runs more than once.
		/// </summary>
		private bool callbacksSetted;
		private string videoTag = "default";

		protected override void Init()
		{
				if (!callbacksSetted)
				{
						TDCallbacks.RewardVideoValidated += HandleShowResult;
						TDCallbacks.AdClosed += OnAdClosed;
						TDCallbacks.AdNotAvailable += OnAdNotAvaliable;
						TDCallbacks.AdError += OnAdNotAvaliable;
						TDCallbacks.AdDidDisplay += OnAdStartedToDisplay;
						callbacksSetted = true;
				}
				AdManager.InitWithConsent(TDStatus.TRUE, TDStatus.TRUE, TDStatus.FALSE);
		}

		protected override void ActivateInternal()
		{
				if (AdManager.IsInitialised())
				{
						ShowAd();
				}
				else
				{
						Init();
						Reset(true);
				}
		}

		private void ShowAd(TDAdEvent e = null)
		{
				// The handler is removed first so it does not stay on AdAvailable after running;
				// it subscribes again only while waiting for a load.
				TDCallbacks.AdAvailable -= ShowAd;
				if (AdManager.IsRewardedVideoReady(videoTag))
				{
						AdManager.ShowRewardVideo(videoTag, null);
						return;
				}
				// When no video is ready, ShowAd waits for the next AdAvailable event and tries
				// again.
				TDCallbacks.AdAvailable += ShowAd;
				AdManager.LoadRewardedVideo(videoTag);
		}

		#region Call backs implementation

		private void OnAdNotAvaliable(TDAdEvent e)
		{
				OnFailure("Tapdaq Manager: On Ad NOT Avaliable - | Message: "
						+ e.message + "| Type: " + e.adType + "| Tag: " + e.tag, confirmRequest.Type, true);
		}

		private void OnAdStartedToDisplay(TDAdEvent e)
		{
				Reset(false);
		}

		private void OnAdClosed(TDAdEvent e)
		{
				LockInput();
				eventDispatcher.StartCoroutine(AttemptClaimPrize());
		}

		private void HandleShowResult(TDVideoReward e)
		{
				confirmRequest.OrderId = e.EventId;
		}

		#endregion

		#region Attempt to claim prize

		/// <summary>
		/// Sends the order confirmation up to 10 times, with one request in flight at a time,
		/// checking every half second. A response with an award, cars or a profile stops the loop
		/// and reports success, and any error also stops it.
		/// </summary>
		private IEnumerator AttemptClaimPrize()
		{
				var stopLoop = false;
				var isClaimAttemptAllowed = true;
				var clearOnSuccess = false;

				const int MAX_ATTEMPTS = 10;
				var claimPrizeAttemptCounter = 0;

				while ((claimPrizeAttemptCounter < MAX_ATTEMPTS) && (stopLoop == false))
				{
						if (isClaimAttemptAllowed)
						{
								// A new request is sent only after the previous response arrives,
								// because the flag is set back in the success callback.
								isClaimAttemptAllowed = false;
								claimPrizeAttemptCounter++;
								client.Send<EVTELIX.Network.Thrift.Model.VideoOfferOrderConfirmRequest, EVTELIX.Network.Thrift.Model.VideoOfferOrderConfirmResponse>(EVTELIX.Network.Thrift.Model.Operation.VIDEO_OFFER_ORDER_CONFIRM, confirmRequest, (EVTELIX.Network.Thrift.Model.VideoOfferOrderConfirmResponse response) =>
								{
										if ((response.__isset.award) || (response.__isset.playerCars) ||
												(response.__isset.profile))
										{
												uiManager.HideNNLoadingLogo();
												stopLoop = true;
												ShowTicker(true, confirmRequest.Type);
												onSuccess.Fire(response);
												clearOnSuccess = true;
												Dictionary<string, string> tags_dict = new Dictionary<string, string>();
												tags_dict.Add("ad_event", "rewarded_video");
												tags_dict.Add("ad_action", "ad_completed");
												AppsFlyer.trackRichEvent("ad_event", tags_dict);
										}

										isClaimAttemptAllowed = true;
								}, (Exception ex) =>
								{
										stopLoop = true;
								}, true);
						}

						// The wait runs on every pass, even while a request is pending, so the
						// loop can take longer than 10 half-second steps.
						yield return new WaitForSeconds(TIME_BETWEEN_CLAIM_PRIZE_ATTEMPTS);
				}

				// clearOnSuccess is true only after a reward response; after an error or the last
				// attempt, Reset receives false.
				Reset(clearOnSuccess);
		}

		#endregion
}
