/*
 * Fills the real-time match loading screen: the local racer panel, the opponent panel from the
 * given OpponentGame, and a bot icon that is shown only for the RTM_HOLIDAY_BOT special
 * appearance.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class LoadingRealTime : MonoBehaviour
{
    [Inject]
    CarAssetManager assetManager;
    [Inject]
    Settings settings;

    [ SerializeField ]
    SearchOpponentScreen.Racer player;
    [ SerializeField ]
    SearchOpponentScreen.Racer opponent;
    [ SerializeField ]
    GameObject botIcon;

    public void Init(OpponentGame opponent)
    {
        DependencyInjector.Inject(this);

        player.FillPlayer();

        this.opponent.FillOpponent(opponent);

        if (opponent.HasSpecialAppearance() && opponent.SpecialAppearance == SpecialAppearance.RTM_HOLIDAY_BOT && botIcon != null)
        {
            botIcon.SetActive(true);
        }
    }
}
