/*
 * Fills one row of the tuning test-race table and marks the best value in each column. The
 * leaderboard fields are static and shared by every row, so ResetFormatLeaderboard must run before
 * a batch of Init calls and ApplyCurrentLeaderbord after it, as TuningStats.FillTable does. Each
 * Init compares its race against the running bests and keeps a reference to its own Text when it
 * wins, so after the batch the winning cells are bolded.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class TuningStatEntry : MonoBehaviour
    {
        public event Action LoadEntry;

        public TuningTestRaceData RaceData { get; private set; }
        [Inject] 
        private TuningManager tuningManager;
        
        [SerializeField]
        private Text index, carAccel60, carAccel100, topSpeed,
            quarterDist, halfDist, totalTime;
        [SerializeField]
        private Toggle toggle;

        [SerializeField]
        private Text actionText;
        [SerializeField]
        private Button loadBtn;

        /// <summary>
        /// Each pair holds the best value so far and the Text showing it; times keep the smallest
        /// and speed the largest. Because the comparisons are strict, a tie leaves the earlier row
        /// as best.
        /// </summary>
        private static KeyValuePair<float, Text> bestAccel60, bestAccel100, bestSpeed, bestQuarterDist, bestHalfDist, bestTotalDist;

        public void OnLoad()
        {
            LoadEntry.Fire();
        }

        public void Init(TuningTestRaceData raceData, int i, Distance distance)
        {
            DependencyInjector.Inject(this);
            this.RaceData = raceData;
            index.text = i.ToString("0");
            // A time of zero or less means the mark was not reached and shows the NA label; such
            // times are also skipped by the leaderboard.
            carAccel60.text = raceData.Time60 > 0 ? raceData.Time60.FromFixedFloat().ToString() : "labelNA".Localize();
            carAccel100.text = raceData.Time100 > 0 ? raceData.Time100.FromFixedFloat().ToString() : "labelNA".Localize();
            topSpeed.text = raceData.TopSpeed.FromFixedFloat().ToString();

            // Picks the two split columns for the total distance: a mile uses 1/4 and 1/2, 1/2
            // uses 1/8 and 1/4, 1/4 uses 330ft and 1/8, and 1/8 uses 165ft and 330ft. Any other
            // distance leaves both splits at DISTANCE_1.
            Distance quarter = Distance.DISTANCE_1, half = Distance.DISTANCE_1;
            switch (distance)
            {
                case Distance.DISTANCE_1:
                    quarter = Distance.DISTANCE_1_4;
                    half = Distance.DISTANCE_1_2;
                    break;
                case Distance.DISTANCE_1_2:
                    quarter = Distance.DISTANCE_1_8;
                    half = Distance.DISTANCE_1_4;
                    break;
                case Distance.DISTANCE_1_4:
                    quarter = Distance.DISTANCE_330FT;
                    half = Distance.DISTANCE_1_8;
                    break;
                case Distance.DISTANCE_1_8:
                    quarter = Distance.DISTANCE_165FT;
                    half = Distance.DISTANCE_330FT;
                    break;
            }
            quarterDist.text = raceData.GetTimeSec(quarter).ToLocalizedSec();
            halfDist.text = raceData.GetTimeSec(half).ToLocalizedSec();
            totalTime.text = raceData.GetTimeSec(distance).ToLocalizedSec();
            
            UpdateStatsLeaderboard(raceData, quarter, half, distance);

            // The row for the manager's LastRace starts toggled on, and it is labelled as current
            // when a gearbox is loaded.
            if (tuningManager.LastRace == raceData)
                toggle.isOn = true;
            if (tuningManager.CurrentGearbox != null && tuningManager.LastRace == raceData)
                actionText.text = "labelTuningRaceStatsCurrent".Localize();
        }

        public static void ResetFormatLeaderboard()
        {
            // Restyles the previous batch's winners to italic before their references are dropped.
            ApplyCurrentLeaderbord(FontStyle.Italic);
        
            // Sentinels: MaxValue for times so the first valid time wins, MinValue for top speed
            // so the first row wins.
            bestAccel60 = new KeyValuePair<float, Text>(float.MaxValue, null);
            bestAccel100 = new KeyValuePair<float, Text>(float.MaxValue, null);
            bestSpeed = new KeyValuePair<float, Text>(float.MinValue, null);
            bestQuarterDist = new KeyValuePair<float, Text>(float.MaxValue, null);
            bestHalfDist = new KeyValuePair<float, Text>(float.MaxValue, null);
            bestTotalDist = new KeyValuePair<float, Text>(float.MaxValue, null);
        }

        public static void ApplyCurrentLeaderbord(FontStyle style = FontStyle.Bold)
        {
            Text[] texts = new Text[]
            {
                bestAccel60.Value,
                bestAccel100.Value,
                bestSpeed.Value,
                bestQuarterDist.Value,
                bestHalfDist.Value,
                bestTotalDist.Value
            };
            foreach (var text in texts)
            {
                // A null entry means no row qualified for that column, e.g. every race had a
                // Time60 of 0.
                if (text != null) text.fontStyle = style;
            }
        }

        private void UpdateStatsLeaderboard(TuningTestRaceData data, Distance quarter, Distance half, Distance total)
        {
            // Example: rows with raw Time60 values 0, 520 and 480 skip the first and take 520,
            // then 480 replaces it, so the third row's cell is bolded.
            if (data.Time60 > 0 && data.Time60 < bestAccel60.Key)
                bestAccel60 = new KeyValuePair<float, Text>(data.Time60, carAccel60);

            if (data.Time100 > 0 && data.Time100 < bestAccel100.Key)
                bestAccel100 = new KeyValuePair<float, Text>(data.Time100, carAccel100);

            if (data.TopSpeed > bestSpeed.Key)
                bestSpeed = new KeyValuePair<float, Text>(data.TopSpeed, topSpeed);

            // Split and total times are compared in seconds from GetTimeSec, while Time60, Time100
            // and speed use raw values; each column compares only like with like.
            if (data.GetTimeSec(quarter) < bestQuarterDist.Key)
                bestQuarterDist= new KeyValuePair<float, Text>(data.GetTimeSec(quarter), quarterDist);

            if (data.GetTimeSec(half) < bestHalfDist.Key)
                bestHalfDist = new KeyValuePair<float, Text>(data.GetTimeSec(half), halfDist);

            if (data.GetTimeSec(total) < bestTotalDist.Key)
                bestTotalDist = new KeyValuePair<float, Text>(data.GetTimeSec(total), totalTime);
        }
    }
