/*
 * Pause menu for a drift race. On wake it sets two toggle lists from the control manager's active
 * steering and acceleration schemes, and each toggle that turns on sends its scheme back to the
 * manager. The buttons resume play, reload a race, go to the lobby or open the controls editor.
 */
using System.Collections.Generic;
using UnityEngine;
using EVTELIX;
using UnityEngine.SceneManagement;
using EVTELIX.Network.Thrift.Model;
using UnityEngine.UI;

public class DriftPauseScreen : ScreenController
{
    [Inject]
    private DriftControlManager controlManager;

    [SerializeField]
    private List<DriftControToggle> steeringSchemes;

    [SerializeField]
    private List<DriftControToggle> accelSchemes;

    protected override void Awake()
    {
        base.Awake();
        foreach (var scheme in steeringSchemes)
        {
            // The initial state is set before the listener is added, so this assignment does not
            // call a swap method.
            scheme.Toggle.isOn = controlManager.Contains(scheme.Control);
            // Each listener keeps its own reference to the scheme it belongs to.
            var s = scheme;
            scheme.Toggle.onValueChanged.AddListener(v =>
            {
                // Only a toggle switching on causes a swap; switching off is ignored, so this
                // screen never removes a scheme by itself.
                if (v)
                {
                    controlManager.SwapSteeringControl(s.Control);
                }
            });
        }

        foreach (var scheme in accelSchemes)
        {
            scheme.Toggle.isOn = controlManager.Contains(scheme.Control);
            var s = scheme;
            scheme.Toggle.onValueChanged.AddListener(v =>
            {
                if (v)
                {
                    controlManager.SwapAccelerationControl(s.Control);
                }
            });
        }
    }

    public override void OnHardwareBackPressed()
    {
        // The hardware back button acts like Resume and closes only this pause screen.
        Resume();
    }

    public void Resume()
    {
        CloseScreen();
    }

    public void Restart()
    {
        // Restart always loads the DockDay track with DriftRaceDebug and a null last argument,
        // whatever track was being raced.
        uiManager.LoadRace<DriftRaceDebug>(RaceTrack.DockDay, null);
    }

    public void Exit()
    {
        uiManager.LoadScene(SceneName.Lobby);
    }

    public void OnConstructor()
    {
        uiManager.Open<ControlsEditorScreen>();
    }
}
