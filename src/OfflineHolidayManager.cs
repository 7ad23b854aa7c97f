/*
 * Serves the holiday quest and its reward locally. The quest is cut from the loaded config down to
 * its first mechanic node and first racer node. Claiming the reward writes one premium unit for
 * the current holiday into the profile.
 */
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;

public class OfflineHolidayManager : HolidayManager
{
    protected override HolidayQuestNodes GenerateQuest()
    {
        if (!IsQuestConfigured)
            return null;

        var holidayQuestNodes = HolidayConfigLoader.LoadConfig();

        // Either lookup gives null when no node name contains the text.
        var mechanic = holidayQuestNodes.Nodes.FirstOrDefault(n => n.Contains("mechanic"));
        var racer = holidayQuestNodes.Nodes.FirstOrDefault(n => n.Contains("racer"));

        return new EVTELIX.Client.Thrift.Model.HolidayQuestNodes
        {
            Nodes = new Thrift.Collections.THashSet<string>
        {
            mechanic,
            racer
        }
        };
    }

    protected override void SendRewardRequest(System.Action onSuccess, System.Action<System.Exception> onFail)
    {
        // Replaces all special event awards with this single entry.
        Settings.Profile.SpecialEventsAwards = new Dictionary<SpecialAppearance, Price>
        {
            { CurrentHoliday.Value, new Price{ PremiumAmount = 1 } }
        };

        onSuccess.Fire();
    }
}
