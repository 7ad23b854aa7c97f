/*
 * Shows the best recorded race time for each of the four test-drive distances on the selected
 * surface, and starts a test race when a distance button is pressed. The rain toggle switches the
 * manager's surface and refreshes the records.
 */
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class TuningTestdrive : MonoBehaviour
    {
        [Inject] 
        private TuningManager tuningManager;

        [Inject] 
        private Settings settings;

        [Inject] 
        private UIManager uiManager;

        [Inject] 
        private UiFormatManager formatManager;

        [SerializeField]
        private Text bestResult18, bestResult14, bestResult12, bestResult1;

        [SerializeField]
        private Toggle rainToggle;

        private void Awake()
        {
            DependencyInjector.Inject(this);
            UpdateRecords();
            // The listener is added before isOn is restored, so if the stored toggle state differs
            // the assignment raises it, passing a value that matches the current surface and
            // refreshing the records a second time.
            rainToggle.onValueChanged.AddListener((rain) =>
            {
                tuningManager.ToggleRainSurface(rain);
                UpdateRecords();
            });
            rainToggle.isOn = tuningManager.SelectedSurface == Surface.WET_ASPHALT;
        }

        public void OnEighthMile()
        {
            SelectDistance(Distance.DISTANCE_1_8);
        }

        public void OnQuarterMile()
        {
            SelectDistance(Distance.DISTANCE_1_4);
        }

        public void OnHalfMile()
        {
            SelectDistance(Distance.DISTANCE_1_2);
        }

        public void OnMile()
        {
            SelectDistance(Distance.DISTANCE_1);
        }
    
        private void SelectDistance(Distance distance)
        {
            // The distance is stored on the manager before the race load is requested.
            tuningManager.SelectedDistance = distance;
            tuningManager.LoadTuningRace();
        }

        private void UpdateRecords()
        {
            var keyValuePairs = new Dictionary<Distance, Text>()
            {
                {Distance.DISTANCE_1_8, bestResult18},
                {Distance.DISTANCE_1_4, bestResult14},
                {Distance.DISTANCE_1_2, bestResult12},
                {Distance.DISTANCE_1, bestResult1}
            };

            foreach (var pair in keyValuePairs)
            {
                var testRace = tuningManager.GetBestRace(pair.Key, tuningManager.SelectedSurface);
                // A missing race, opponent game or race details shows a dash instead of a time.
                if (testRace != null && testRace.OpponentGame != null && testRace.OpponentGame.RaceDetails != null)
                    pair.Value.text = formatManager.FormatRaceTime(testRace.OpponentGame.RaceDetails.RaceTime);
                else
                    pair.Value.text = "-";
            }
        }
    }
