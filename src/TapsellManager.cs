/*
 * Runs rewarded video offers through the Tapsell SDK. Init sets up the SDK and the reward
 * listener, then picks the view-registration endpoint from the host tag. ActivateInternal requests
 * an ad and shows it as soon as it is ready. When the listener reports a completed, rewarded view,
 * a coroutine registers the view with the game server. On HTTP 200 the ad id becomes the order id
 * of the inherited confirmRequest, which is sent to the backend. Every failure along this path is
 * reported through OnFailure with confirmRequest's offer type.
 */
using System.Collections;
using EVTELIX.Network.Thrift.Model;
using TapsellSDK;
using UnityEngine;
using UnityEngine.Networking;

public class TapsellManager : VideoOffersManager
{
	private const string TAPSELL_APPKEY = "YOUR_TAPSELL_APP_KEY";

	private string zoneId = Debug.isDebugBuild ? "YOUR_DEBUG_ZONE_ID" : "YOUR_RELEASE_ZONE_ID";

	private const string LIVE_SERVER_REQUEST_URL = "https://z.racing-game.example/tapsell-view-registration?suggestionId=";
	private const string TEST_SERVER_REQUEST_URL = "https://api-test.racing-game.example/web-{0}/tapsell-view-registration?suggestionId=";
	private string requstURL = "https://api-test.racing-game.example/web-{0}/tapsell-view-registration?suggestionId=";

	protected override void Init()
	{
		Tapsell.initialize(TAPSELL_APPKEY);
		Tapsell.setRewardListener(HandleShowResult);
		Tapsell.setDebugMode(Debug.isDebugBuild);

		// A "LIVE" tag selects the live URL. Any other tag is lowercased into the test template,
		// so a tag "QA" gives ".../web-qa/...".
		requstURL = Options.HostTag == "LIVE" ? LIVE_SERVER_REQUEST_URL : string.Format(TEST_SERVER_REQUEST_URL, Options.HostTag.ToLower());
	}

	protected override void ActivateInternal()
	{
		// Only a ready ad reaches ShowAd. Every other callback ends in the same OnFailure report.
		Tapsell.requestAd(zoneId, false, ShowAd, OnAdNotAvaliable, OnAdFailed, OnAdNotAvaliable, OnAdExpired);
	}

	private void ShowAd(TapsellAd ad)
	{
		var showOptions = new TapsellShowOptions();
		showOptions.backDisabled = false;
		showOptions.immersiveMode = false;
		showOptions.rotationMode = TapsellShowOptions.ROTATION_UNLOCKED;
		showOptions.showDialog = false;
		Tapsell.showAd(ad, showOptions);
	}

	private void OnAdFailed(TapsellError e)
	{
		OnFailure("Ad Not Avaliable", confirmRequest.Type, true);
	}

	private void OnAdNotAvaliable(string message)
	{
		OnFailure("Ad Not Avaliable", confirmRequest.Type, true);
	}

	private void OnAdExpired(TapsellAd ad)
	{
		OnFailure("Ad Not Avaliable", confirmRequest.Type, true);
	}

	private void HandleShowResult(TapsellAdFinishedResult result)
	{
		// A view that was skipped or not rewarded is dropped silently, and no failure is reported
		// for it.
		if (result.completed && result.rewarded)
		{
			eventDispatcher.StartCoroutine(ValidateRewardOnServer(result.adId));
		}
	}

	private IEnumerator ValidateRewardOnServer(string adID)
	{
		using (UnityWebRequest response = UnityWebRequest.Get(requstURL + adID))
		{
			// A request that takes more than 5 seconds or fails never returns code 200, so it
			// falls into the failure branch below.
			response.timeout = 5;
			yield return response.SendWebRequest();

			// Only exactly 200 counts as registered, so any other status, including other 2xx
			// codes, is reported as a failure.
			if (response.responseCode == 200)
			{
				confirmRequest.OrderId = adID;
				ClaimReward();
			}
			else
			{
				OnFailure("HTTP request recieved responseCode = " + response.responseCode + " | Error = " + response.error, confirmRequest.Type, true);
			}
		}
	}

	private void ClaimReward()
	{
		client.Send<VideoOfferOrderConfirmRequest, VideoOfferOrderConfirmResponse>(Operation.VIDEO_OFFER_ORDER_CONFIRM, confirmRequest, response =>
		{
			// The order counts as granted only when the response sets at least one of award,
			// playerCars or profile. Otherwise the ticker shows failure, but Reset() still runs
			// with its default argument.
			var opTaken = response.__isset.award || response.__isset.playerCars || response.__isset.profile;
			if (opTaken)
			{
				uiManager.HideNNLoadingLogo();
				onSuccess.Fire(response);
			}
			ShowTicker(opTaken, confirmRequest.Type);

			Reset();
		}, ex =>
		{
			ShowTicker(false, confirmRequest.Type);

			Reset(false);
		});
	}
}
