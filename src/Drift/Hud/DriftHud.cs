using System;
using UnityEngine;
using UnityEngine.UI;

namespace Drift.Hud
{
    /// <summary>
    /// Drift race HUD: the touch controls, speed and gear, the time left, the current drift score with
    /// its multiplier and the total score; in a real-time race also the opponent panel.
    /// </summary>
    public class DriftHud : global::Hud
    {
        [SerializeField]
        private HudControlsBuilder controlsBuilder;
        [SerializeField]
        private DriftHudRtm rtmPanel;
        [SerializeField]
        private Button pauseButton;

        [Header("Car"), SerializeField]
        private Text speed;
        [SerializeField]
        private Text gear;

        [Header("Score"), SerializeField]
        private Text timeLeft;
        [SerializeField]
        private Text score;
        [SerializeField]
        private Text scoreMultiplier;
        [SerializeField]
        private Text totalScore;

        private IRaceHudModel model;

        public IInputModel DriftInputCollector
        {
            get { return controlsBuilder.HudInputCollector; }
        }

        public void Init(IRaceHudModel model)
        {
            this.model = model;
            controlsBuilder.Init(model.CarX);

            if (rtmPanel != null)
            {
                rtmPanel.gameObject.SetActive(false);
            }
            if (pauseButton != null)
            {
                pauseButton.gameObject.SetActive(false);
            }
        }

        public void InitRtm(IRaceHudModel model, IRtmHudModel rtmModel)
        {
            Init(model);
            rtmPanel.gameObject.SetActive(true);
            rtmPanel.Init(rtmModel);
        }

        public void EnablePause(Action onPause)
        {
            pauseButton.gameObject.SetActive(true);
            pauseButton.onClick.RemoveAllListeners();
            pauseButton.onClick.AddListener(() => onPause());
        }

        public override void Show()
        {
            base.Show();
            // Picks up a layout changed in the controls editor while the HUD was hidden.
            if (model != null)
            {
                controlsBuilder.RebuildControls();
            }
        }

        private void Update()
        {
            if (model == null)
            {
                return;
            }

            speed.text = model.CarSpeed.ToString();
            gear.text = model.CarGear.ToString();

            // Ticks left turned into whole seconds, rounded up so the last second shows as 1.
            int ticksLeft = Mathf.Max(0, model.RaceDurationTicks - model.ElapsedTicks);
            timeLeft.text = Mathf.CeilToInt(ticksLeft * Time.fixedDeltaTime).ToString();

            score.gameObject.SetActive(model.IsScoreTracking);
            scoreMultiplier.gameObject.SetActive(model.IsScoreTracking);
            score.text = model.Score.ToString();
            scoreMultiplier.text = "x" + model.ScoreMultiplier.ToString("0.0");
            totalScore.text = model.TotalScore.ToString();
        }
    }
}
