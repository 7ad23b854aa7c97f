using UnityEngine;
using UnityEngine.UI;

namespace Drift.Hud
{
    /// <summary>
    /// Opponent panel of the real-time drift HUD: the opponent's name, current and total score, and
    /// the race status while waiting for the start.
    /// </summary>
    public class DriftHudRtm : MonoBehaviour
    {
        [SerializeField]
        private Text opponentName;
        [SerializeField]
        private Text opponentScore;
        [SerializeField]
        private Text opponentTotalScore;
        [SerializeField]
        private Text raceStatus;

        private IRtmHudModel model;

        public void Init(IRtmHudModel model)
        {
            this.model = model;
            opponentName.text = model.OpponentName;
        }

        public void UpdateRaceStatus(RealtimeRaceState state)
        {
            // The status line is only shown before the race has started.
            raceStatus.gameObject.SetActive(state < RealtimeRaceState.Started);
            raceStatus.text = state.ToString();
        }

        private void Update()
        {
            if (model == null)
            {
                return;
            }

            opponentScore.text = model.OpponentScore.ToString();
            opponentTotalScore.text = model.OpponentTotalScore.ToString();
        }
    }
}
