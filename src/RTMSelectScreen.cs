using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Briefing of the real-time bet races: the distance, the entry fee and the players online come
/// from the status request; the drag button searches an opponent when the player can pay the fee.
/// </summary>
public class RTMSelectScreen : PlanimatedScreen
{
    [Inject]
    private DragRealtimeGameManager realtimeManager;

    [SerializeField]
    private Text distanceText;
    [SerializeField]
    private RealtimeBetLabel entryFee;
    [SerializeField]
    private Text playersOnlineText;

    private SimpleRealtimeStatusResponse status;

    protected override void OnStart()
    {
        realtimeManager.SendRealtimeStatusRequest(OnStatus, CloseScreen);
    }

    private void OnStatus(SimpleRealtimeStatusResponse response)
    {
        status = response;
        distanceText.text = response.Distance.ToString().Localize();
        entryFee.ParseBet(response.BetEntryFee);
        playersOnlineText.text = response.PlayersOnline.ToString();
    }

    public void OnDragRacingPressed()
    {
        if (status == null)
        {
            return;
        }
        var fee = status.BetEntryFee;
        if (fee != null && (settings.Profile.Funds < fee.Cash || settings.Profile.PremiumFunds < fee.Gold))
        {
            uiManager.Open<NotEnoughFundsController>().Init();
            return;
        }
        settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventType.REALTIME_BET;
        uiManager.Open<SearchOpponentScreen>().Init();
    }
}
