/*
 * Builds the test-race table for the chosen distance and surface, and forwards a row's load
 * request as a GearboxTuning. Four distance toggles and a rain toggle drive it: a distance change
 * updates the split headers and refills the table, and a rain change switches the manager's
 * surface and refills. FillTable destroys the previous rows, resets the shared leaderboard in
 * TuningStatEntry, spawns one row per stored race and then bolds the best cells.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class TuningStats : MonoBehaviour
    {
        public event Action<GearboxTuning> LoadRaceData;

        [Inject] 
        private Settings settings;
        [Inject] 
        private TuningManager tuningManager;
        [Inject]
        private UIAssetManager assetManager;
        
        [SerializeField]
        private Toggle[] distances;

        [Header("Header")]
        [SerializeField]
        private Text quarterDistance, halfDistance;

        [Header("Table entry")]
        [SerializeField]
        private TuningStatEntry entryPrefab;

        [SerializeField]
        private Toggle rainToggle;

        private Distance currentDistance;
        private List<TuningStatEntry> spawned = new List<TuningStatEntry>();

        private void Start()
        {
            DependencyInjector.Inject(this);
            // Without exactly four distance toggles nothing is wired: no distance listeners, no
            // rain toggle and no initial selection.
            if (distances.Length != 4)
                return;

            // Toggle order is 1/8, 1/4, 1/2, mile; the initial-selection switch below must match
            // it.
            distances[0].onValueChanged.AddListener((val) => DistanceSelected(val, Distance.DISTANCE_1_8));
            distances[1].onValueChanged.AddListener((val) => DistanceSelected(val, Distance.DISTANCE_1_4));
            distances[2].onValueChanged.AddListener((val) => DistanceSelected(val, Distance.DISTANCE_1_2));
            distances[3].onValueChanged.AddListener((val) => DistanceSelected(val, Distance.DISTANCE_1));

            // Set before the listener is added, so restoring the saved surface does not call
            // ToggleRainSurface.
            rainToggle.isOn = tuningManager.SelectedSurface == Surface.WET_ASPHALT;
            rainToggle.onValueChanged.AddListener((val) =>
            {
                tuningManager.ToggleRainSurface(val);
                FillTable();
            });

            // A distance that no toggle maps to, so the first toggle switched on below passes the
            // equality check in DistanceSelected and fills the table.
            currentDistance = Distance.DISTANCE_1000FT;
            var selectedDist = tuningManager.SelectedDistance;
            // Clearing the group first makes the isOn assignment a real change, which raises
            // onValueChanged. A saved distance outside the four leaves all toggles off and the
            // table unfilled.
            distances[0].group.SetAllTogglesOff();
            switch (selectedDist)
            {
                case Distance.DISTANCE_1:
                    distances[3].isOn = true;
                    break;
                case Distance.DISTANCE_1_2:
                    distances[2].isOn = true;
                    break;
                case Distance.DISTANCE_1_4:
                    distances[1].isOn = true;
                    break;
                case Distance.DISTANCE_1_8:
                    distances[0].isOn = true;
                    break;
            }
        }

        private void DistanceSelected(bool selected, Distance distance)
        {
            // The toggle group also reports the toggle being switched off; only the newly selected
            // one acts.
            if (selected == false)
                return;
            if (currentDistance == distance)
                return;

            currentDistance = distance;
            UpdateHeader(distance);
            FillTable();
        }

        private void FillTable()
        {
            foreach (var tuningStatEntry in spawned)
                Destroy(tuningStatEntry.gameObject);
            
            spawned.Clear();
            // The prefab stays in the hierarchy as a hidden template, and copies are created under
            // its parent.
            entryPrefab.gameObject.SetActive(false);
            TuningStatEntry.ResetFormatLeaderboard();
            var key = new TuningTestdriveKey()
            {
                Surface = tuningManager.SelectedSurface, Distance = currentDistance
            };
            var races = tuningManager.GetTestRaces(key);
            if (races != null)
            {
                for (int i = 0; i < races.Count; i++)
                {
                    var entry = assetManager.InstantiatePrefab(entryPrefab, entryPrefab.transform.parent);
                    spawned.Add(entry);
                    // Rows are numbered from 1.
                    entry.Init(races[i], i + 1, currentDistance);
                    // Copies the race so each handler converts its own row; a lambda reading
                    // races[i] would see the shared loop variable after the loop had finished.
                    var i1 = races[i];
                    entry.LoadEntry += () => LoadRaceData.Fire(i1.ToGearboxTuning());
                }
            }
            TuningStatEntry.ApplyCurrentLeaderbord();
        }

        private void UpdateHeader(Distance distance)
        {
            switch (distance)
            {
                case Distance.DISTANCE_1:
                    quarterDistance.text = Distance.DISTANCE_1_4.Localize();
                    halfDistance.text = Distance.DISTANCE_1_2.Localize();
                    break;
                case Distance.DISTANCE_1_2:
                    quarterDistance.text = Distance.DISTANCE_1_8.Localize();
                    halfDistance.text = Distance.DISTANCE_1_4.Localize();
                    break;
                case Distance.DISTANCE_1_4:
                    quarterDistance.text = Distance.DISTANCE_330FT.Localize();
                    halfDistance.text = Distance.DISTANCE_1_8.Localize();
                    break;
                case Distance.DISTANCE_1_8:
                    quarterDistance.text = Distance.DISTANCE_165FT.Localize();
                    halfDistance.text = Distance.DISTANCE_330FT.Localize();
                    break;
            }
        }
    }
