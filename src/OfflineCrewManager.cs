using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

// The crew works locally: a use is paid from the profile's funds and starts the member's cooldown
// at the current time; the manager's and promoter's packs add their races to the profile, announced
// as a profile update as the server's answer would be; the racer's works start, end and pay out on the profile.
public class OfflineCrewManager : CrewManager
{
    // The races of each pack by its price id; the free use (no price id) gives what the screens offer
    // for it: five manager races (VMCrewManager) and three promoter races (PromoterController).
    private static readonly Dictionary<int, int> PackRaces = new Dictionary<int, int>
    {
        { network_crewConstants.CREW_MANAGER_10_RACES_PRICE_ID, 10 },
        { network_crewConstants.CREW_MANAGER_50_RACES_PRICE_ID, 50 },
        { network_crewConstants.CREW_MANAGER_200_RACES_PRICE_ID, 200 },
        { network_crewConstants.CREW_PROMOTER_10_RACES_PRICE_ID, 10 },
        { network_crewConstants.CREW_PROMOTER_50_RACES_PRICE_ID, 50 },
        { network_crewConstants.CREW_PROMOTER_200_RACES_PRICE_ID, 200 },
    };

    [Inject]
    private ApplicationEventDispatcher appEventDispatcher;

    public override void UseCrewManager(Price price, int? priceId, Action onSuccess)
    {
        Use(CrewSpeciality.MANAGER, price);
        settings.Profile.ManagerRacesCount += priceId.HasValue ? PackRaces[priceId.Value] : 5;
        appEventDispatcher.FireOnProfileUpdate(settings.Profile);
        OnUsed(onSuccess);
    }

    public override void UsePromoter(Price price, int? multiplierPriceId, EventType? eventType, Action onSuccess, Action onFail)
    {
        Use(CrewSpeciality.PROMOTER, price);
        if (!eventType.HasValue)
        {
            settings.Profile.PromoterRacesCount += multiplierPriceId.HasValue ? PackRaces[multiplierPriceId.Value] : 3;
            appEventDispatcher.FireOnProfileUpdate(settings.Profile);
        }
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
