using System;
using EVTELIX.Network.Thrift.Model;

// The crew works locally: a use is paid from the profile's funds and starts the member's cooldown
// at the current time; the racer's works start, end and pay out on the profile.
public class OfflineCrewManager : CrewManager
{
    public override void UseCrewManager(Price price, int? priceId, Action onSuccess)
    {
        Use(CrewSpeciality.MANAGER, price);
        OnUsed(onSuccess);
    }

    public override void UsePromoter(Price price, int? multiplierPriceId, EventType? eventType, Action onSuccess, Action onFail)
    {
        Use(CrewSpeciality.PROMOTER, price);
        OnUsed(onSuccess);
    }

    protected override void SendRacer(CrewRacerUseRequest request, Action onSuccess)
    {
        var racer = settings.Profile.Crew[CrewSpeciality.RACER];
        if (request.Claim || request.Finish)
        {
            racer.RacerDetails.__isset.currentWorkType = false;
        }
        else if (request.ForceFinish)
        {
            Use(CrewSpeciality.RACER, request.Price);
            racer.LastUseTime -= GetCrewRacerActiveWork().WorkTimeInSeconds;
        }
        else
        {
            Use(CrewSpeciality.RACER, null);
            racer.RacerDetails.CurrentWorkType = request.WorkType;
        }
        OnUsed(onSuccess);
    }

    private void Use(CrewSpeciality speciality, Price price)
    {
        if (price != null)
        {
            settings.Profile.Funds -= price.Amount;
            settings.Profile.PremiumFunds -= price.PremiumAmount;
        }
        CrewMember member;
        if (settings.Profile.Crew.TryGetValue(speciality, out member))
        {
            member.LastUseTime = settings.CurrentServerTimestamp;
        }
    }
}
