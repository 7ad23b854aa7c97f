using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using HolidayQuestNodes = EVTELIX.Client.Thrift.Model.HolidayQuestNodes;
using Settings = EVTELIX.Settings;

/// <summary>
/// The holiday quest: hidden nodes in the screens that the player finds one by one. The profile
/// keeps the quest of the current holiday and the nodes found; the last one found earns the award.
/// </summary>
public class HolidayManager
{
    [Inject]
    protected Settings Settings;

    private readonly HashSet<string> shownNodes = new HashSet<string>();

    // The holiday whose quest the profile holds; without one, the latest holiday while the current car
    // has a holiday event (the offline profile's case, whose quest the offline manager makes); null
    // when none runs.
    public SpecialAppearance? CurrentHoliday
    {
        get
        {
            var quests = Settings.Profile == null ? null : Settings.Profile.HolidayQuests;
            if (quests == null || quests.Quest == null)
            {
                return null;
            }
            if (quests.Quest.Count > 0)
            {
                return quests.Quest.Keys.Max();
            }
            var car = Settings.Profile.PlayerCars == null ? null : Settings.Profile.PlayerCars.CurrentCar;
            if (car == null || car.FindEventByType(EventType.HOLIDAY) == null)
            {
                return null;
            }
            return Enum.GetValues(typeof(SpecialAppearance)).Cast<SpecialAppearance>().Max();
        }
    }

    public bool IsHolidayActive
    {
        get { return CurrentHoliday.HasValue; }
    }

    protected bool IsQuestConfigured
    {
        get { return CurrentHoliday.HasValue; }
    }

    public int FinishedNodes
    {
        get { return Count(Settings.Profile.HolidayQuests.Progress); }
    }

    public int TotalNodes
    {
        get { return Count(Settings.Profile.HolidayQuests.Quest); }
    }

    private bool IsRewarded
    {
        get
        {
            var awards = Settings.Profile.SpecialEventsAwards;
            return awards != null && awards.ContainsKey(CurrentHoliday.Value);
        }
    }

    // Fills the quest of the current holiday when it has no nodes yet and starts its progress.
    public void Init()
    {
        if (!IsQuestConfigured)
        {
            return;
        }
        var holiday = CurrentHoliday.Value;
        var quests = Settings.Profile.HolidayQuests;
        if (Count(quests.Quest) == 0)
        {
            var quest = GenerateQuest();
            if (quest == null)
            {
                return;
            }
            quests.Quest[holiday] = quest;
        }
        if (quests.Progress == null)
        {
            quests.Progress = new Dictionary<SpecialAppearance, HolidayQuestNodes>();
        }
        if (!quests.Progress.ContainsKey(holiday))
        {
            quests.Progress[holiday] = new HolidayQuestNodes { Nodes = new Thrift.Collections.THashSet<string>() };
        }
    }

    // The profile's quest as the server set it.
    protected virtual HolidayQuestNodes GenerateQuest()
    {
        HolidayQuestNodes quest;
        return Settings.Profile.HolidayQuests.Quest.TryGetValue(CurrentHoliday.Value, out quest) ? quest : null;
    }

    // A node shows once a session, while it belongs to the quest and is not yet found.
    public bool CanShowNode(string tag)
    {
        if (!IsQuestConfigured || IsRewarded || shownNodes.Contains(tag))
        {
            return false;
        }
        var quests = Settings.Profile.HolidayQuests;
        return Contains(quests.Quest, tag) && !Contains(quests.Progress, tag);
    }

    public void NodeWasShown(string tag)
    {
        shownNodes.Add(tag);
    }

    public void OnNodeClicked(string tag, Action<int, int> onProgress, Action<Price> onFinished, Action onFail)
    {
        Init();
        var holiday = CurrentHoliday.Value;
        var progress = Settings.Profile.HolidayQuests.Progress[holiday];
        progress.Nodes.Add(tag);
        Settings.Profile.HolidayQuests.Progress[holiday] = progress;
        if (FinishedNodes < TotalNodes)
        {
            onProgress.Fire(FinishedNodes, TotalNodes);
            return;
        }
        SendRewardRequest(() =>
        {
            Price award;
            Settings.Profile.SpecialEventsAwards.TryGetValue(holiday, out award);
            onFinished.Fire(award);
        }, e => onFail.Fire());
    }

    // The server's award request has no model type yet, so the reward cannot be asked for.
    protected virtual void SendRewardRequest(Action onSuccess, Action<Exception> onFail)
    {
        onFail.Fire(new NotSupportedException("Holiday award request is not available"));
    }

    private int Count(Dictionary<SpecialAppearance, HolidayQuestNodes> nodes)
    {
        HolidayQuestNodes quest;
        return nodes != null && nodes.TryGetValue(CurrentHoliday.Value, out quest) && quest != null && quest.Nodes != null ? quest.Nodes.Count : 0;
    }

    private bool Contains(Dictionary<SpecialAppearance, HolidayQuestNodes> nodes, string tag)
    {
        HolidayQuestNodes quest;
        return nodes != null && nodes.TryGetValue(CurrentHoliday.Value, out quest) && quest != null && quest.Nodes != null && quest.Nodes.Contains(tag);
    }
}
