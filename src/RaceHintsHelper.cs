using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;

/// <summary>
/// Works out why a career race was lost from its statistics and offers a tip for each reason: a
/// bad launch, bad gear shifts, a car too slow for the opponent, or an engine pushed too far.
/// </summary>
public class RaceHintsHelper
{
    [Inject]
    private UIManager uiManager;

    public List<RaceDebriefPopupConfig> CreateDebriefConfig(OpponentComplexity complexity, RaceDetails raceDetails, FullPlayerStatistics player, FullStatistics opponent)
    {
        var configs = new List<RaceDebriefPopupConfig>();
        if (player.EngineBlown || player.EngineStalled)
        {
            configs.Add(Create(0, "engine"));
        }
        if (player.RaceStartGrade == Grade.EARLY || player.RaceStartGrade == Grade.OVERREV)
        {
            configs.Add(Create(1, "launch"));
        }
        var shifts = player.SwitchDataList.Where(s => s.Type == SwitchType.GEAR).ToList();
        if (shifts.Count(s => s.Grade == Grade.EARLY || s.Grade == Grade.OVERREV) * 2 > shifts.Count)
        {
            configs.Add(Create(2, "shifts"));
        }
        // A hard opponent beaten by more than a second needs a better car, not a better drive.
        if (complexity >= OpponentComplexity.HARD && !player.DNF && player.Time - opponent.Time > 1f)
        {
            var config = Create(3, "upgrade");
            config.OnPrimaryButtonPressed = OpenUpgrades;
            configs.Add(config);
        }
        return configs;
    }

    private static RaceDebriefPopupConfig Create(int priority, string reason)
    {
        return new RaceDebriefPopupConfig
        {
            Priority = priority,
            TitleKey = "labelRaceDebrief-" + reason + "-title",
            MessageKey = "labelRaceDebrief-" + reason + "-message",
            PrimaryButtonKey = "labelRaceDebrief-" + reason + "-button",
        };
    }

    private void OpenUpgrades()
    {
        uiManager.LoadScene<VMUpgradeCategories>(SceneName.Garage);
    }
}
