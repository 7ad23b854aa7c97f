using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using Car = EVTELIX.Cars.Car;

/// <summary>
/// The player's crew: the racer who races a player car for rewards, and the mechanic, manager and
/// promoter, who sleep for a cooldown after each use. The server's answers update the profile.
/// </summary>
public class CrewManager
{
    [Inject]
    protected Settings settings;
    [Inject]
    private Client client;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private ApplicationEventDispatcher applicationEventDispatcher;

    private readonly Dictionary<CrewSpeciality, NDataCrewMember> memberProperties = new Dictionary<CrewSpeciality, NDataCrewMember>();
    private readonly Dictionary<CrewSpeciality, bool> busyStates = new Dictionary<CrewSpeciality, bool>();

    public event Action OnCrewMarksChange;

    private void PostConstruct()
    {
        applicationEventDispatcher.OnUpdate += OnUpdate;
    }

    /// <summary>
    /// The player car the racer holds while a work runs or its reward waits; 0 when none.
    /// </summary>
    public long CrewRacerActiveCarId
    {
        get { return GetCrewRacerActiveWork() == null ? 0 : settings.Profile.CrossSessionData.CrewRacerLastSelectedCarId; }
    }

    public CrewRacerWork GetCrewRacerActiveWork()
    {
        var racer = GetMember(CrewSpeciality.RACER);
        if (racer == null || racer.RacerDetails == null || !racer.RacerDetails.__isset.currentWorkType || racer.RacerDetails.Works == null)
        {
            return null;
        }
        CrewRacerWork work;
        racer.RacerDetails.Works.TryGetValue(racer.RacerDetails.CurrentWorkType, out work);
        return work;
    }

    // The racer's work is over and its reward not yet claimed.
    public bool HasRacerReward()
    {
        var work = GetCrewRacerActiveWork();
        return work != null && GetMember(CrewSpeciality.RACER).GetTimeSinceLastUsage(settings.CurrentServerTime).TotalSeconds >= work.WorkTimeInSeconds;
    }

    public bool IsCrewMemberLocked(CrewSpeciality speciality)
    {
        if (settings.Profile == null || GetMember(speciality) == null)
        {
            return true;
        }
        UnlockableContent content;
        return Enum.TryParse("CREW_" + speciality, out content) && !settings.Profile.Locks.IsUnlocked(content);
    }

    /// <summary>
    /// A member that turns free (wakes up, or the racer's work ends) gets its ready mark; the
    /// screens clear the marks when opened.
    /// </summary>
    public void UpdateReadyMarks()
    {
        if (settings.Profile == null)
        {
            return;
        }
        var data = settings.Profile.CrossSessionData;
        var changed = false;
        if (BusyTurnedFree(CrewSpeciality.RACER, GetCrewRacerActiveWork() != null && !HasRacerReward()))
        {
            changed |= !data.CrewMemberRacerReadyMark;
            data.CrewMemberRacerReadyMark = true;
        }
        if (BusyTurnedFree(CrewSpeciality.MANAGER, IsSleeping(CrewSpeciality.MANAGER)))
        {
            changed |= !data.CrewMemberManagerReadyMark;
            data.CrewMemberManagerReadyMark = true;
        }
        if (BusyTurnedFree(CrewSpeciality.PROMOTER, IsSleeping(CrewSpeciality.PROMOTER)))
        {
            changed |= !data.CrewMemberPromoterReadyMark;
            data.CrewMemberPromoterReadyMark = true;
        }
        if (changed && OnCrewMarksChange != null)
        {
            OnCrewMarksChange();
        }
    }

    public NDataCrewMember CreateCrewMemberProperty(CrewSpeciality speciality)
    {
        var property = new NDataCrewMember();
        memberProperties[speciality] = property;
        RefreshProperty(speciality, property);
        return property;
    }

    /// <summary>
    /// A sleeping member is woken for its awake price if the player agrees; a free one is used at no
    /// extra price.
    /// </summary>
    public void UseCrewMember(CrewSpeciality speciality, Action<Price> onUse, Action onDecline)
    {
        if (!IsSleeping(speciality))
        {
            onUse(new Price());
            return;
        }
        var screen = uiManager.Open<VMCrewCooldown>();
        screen.Init(speciality, onUse, onDecline);
    }

    /// <summary>
    /// Passes the sum of both prices on when the profile can pay it; otherwise the top-up screen
    /// opens and onNotEnough runs.
    /// </summary>
    public void CheckEnoughFunds(Price itemPrice, Price unlockPrice, Car car, Action<Price> onEnough, Action onNotEnough)
    {
        var total = new Price
        {
            Amount = itemPrice.Amount + unlockPrice.Amount,
            PremiumAmount = itemPrice.PremiumAmount + unlockPrice.PremiumAmount
        };
        if (total.Amount > settings.Profile.Funds)
        {
            uiManager.Open<NotEnoughFundsController>().Init(null, onNotEnough);
            return;
        }
        if (total.PremiumAmount > settings.Profile.PremiumFunds)
        {
            uiManager.Open<NotEnoughPremiumController>();
            if (onNotEnough != null)
            {
                onNotEnough();
            }
            return;
        }
        onEnough(total);
    }

    // Buys manager races: the free ones when no price id is given.
    public virtual void UseCrewManager(Price price, int? priceId, Action onSuccess)
    {
        var request = new CrewManagerBuyPointsRequest { Price = price };
        if (priceId.HasValue)
        {
            request.PriceId = priceId.Value;
        }
        client.Send<CrewManagerBuyPointsRequest, CrewManagerBuyPointsResponse>(Operation.CREW_MANAGER_BUY_POINTS, request,
            response => OnUsed(onSuccess));
    }

    // Buys a consumable multiplier (by its price id) or unlocks an event.
    public virtual void UsePromoter(Price price, int? multiplierPriceId, EventType? eventType, Action onSuccess, Action onFail)
    {
        var request = new CrewPromoterRequest { Price = price };
        if (multiplierPriceId.HasValue)
        {
            request.MultiplierPriceId = multiplierPriceId.Value;
        }
        if (eventType.HasValue)
        {
            request.EventType = eventType.Value;
        }
        client.Send<CrewPromoterRequest, CrewPromoterResponse>(Operation.CREW_PROMOTER_REQUEST, request,
            response => OnUsed(onSuccess), e => Failed(onFail));
    }

    public void StartRacerRace(CrewRacerWorkType workType, long playerCarId, Action onSuccess)
    {
        settings.Profile.CrossSessionData.CrewRacerLastSelectedCarId = playerCarId;
        SendRacer(new CrewRacerUseRequest { WorkType = workType, PlayerCarId = playerCarId }, onSuccess);
    }

    // Ends the running work at once for its price: the speed-up price for each hour begun.
    public void ForceRacerRace()
    {
        var work = GetCrewRacerActiveWork();
        if (work == null)
        {
            return;
        }
        var workType = GetMember(CrewSpeciality.RACER).RacerDetails.CurrentWorkType;
        var secondsLeft = work.WorkTimeInSeconds - GetMember(CrewSpeciality.RACER).GetTimeSinceLastUsage(settings.CurrentServerTime).TotalSeconds;
        var hourPrice = settings.GetPrice(settings.Config.CrewRacerConfig.WorksConfig[workType].SpeedUpPriceId);
        var price = new Price { PremiumAmount = (int)Math.Ceiling(Math.Max(0, secondsLeft) / 3600) * (hourPrice == null ? 0 : hourPrice.PremiumAmount) };
        SendRacer(new CrewRacerUseRequest { WorkType = workType, ForceFinish = true, Price = price }, null);
    }

    /// <summary>
    /// Claims the reward of a finished work. With no reward waiting, the racer's screen opens,
    /// unless the call comes from that screen.
    /// </summary>
    public void ClaimRacerReward(bool fromRacerScreen = false)
    {
        if (HasRacerReward())
        {
            SendRacer(new CrewRacerUseRequest { Claim = true }, null);
        }
        else if (!fromRacerScreen)
        {
            uiManager.Open<GameName.CrewRacerScreen>();
        }
    }

    // Takes the racer's car back: a finished work is claimed, a running one is called off.
    public void FinishRacer(Action onFinished)
    {
        if (GetCrewRacerActiveWork() == null)
        {
            onFinished();
            return;
        }
        SendRacer(HasRacerReward() ? new CrewRacerUseRequest { Claim = true } : new CrewRacerUseRequest { Finish = true }, onFinished);
    }

    protected virtual void SendRacer(CrewRacerUseRequest request, Action onSuccess)
    {
        client.Send<CrewRacerUseRequest, CrewRacerUseResponse>(Operation.CREW_RACER_USE, request,
            response => OnUsed(onSuccess));
    }

    protected void OnUsed(Action onSuccess)
    {
        UpdateReadyMarks();
        if (onSuccess != null)
        {
            onSuccess();
        }
    }

    private bool Failed(Action onFail)
    {
        if (onFail != null)
        {
            onFail();
        }
        return false;
    }

    private CrewMember GetMember(CrewSpeciality speciality)
    {
        return settings.Profile == null ? null : settings.Profile.GetCrewMember(speciality);
    }

    private bool IsSleeping(CrewSpeciality speciality)
    {
        var member = GetMember(speciality);
        return member != null && member.IsSleeping(settings.CurrentServerTime);
    }

    // Remembers the state; true only when a busy member is seen free.
    private bool BusyTurnedFree(CrewSpeciality speciality, bool busy)
    {
        bool wasBusy;
        busyStates.TryGetValue(speciality, out wasBusy);
        busyStates[speciality] = busy;
        return wasBusy && !busy;
    }

    private void OnUpdate(float deltaTime)
    {
        foreach (var property in memberProperties)
        {
            RefreshProperty(property.Key, property.Value);
        }
    }

    private void RefreshProperty(CrewSpeciality speciality, NDataCrewMember property)
    {
        var member = GetMember(speciality);
        var seconds = member == null ? 0 : member.SleepTimeInSeconds(settings.CurrentServerTime);
        var text = seconds > 0 ? DateUtils.FormatTime(seconds) : string.Empty;
        if (property.CooldownTime != text)
        {
            property.CooldownTime = text;
        }
    }
}
