/*
 * Drives the crew mechanic from the client side. It reads the mechanic's crew entry from the
 * player profile and derives cooldown state and the speed-up price from server time. Each
 * blueprint or car-trade job is sent as one request through the injected network client. Most
 * successful jobs pass through Done, which re-reads the crew entry before firing the caller's
 * callback. The disassembly query is the exception and goes straight to its callback. The fields
 * are filled by injection, so they must be set before any member is used.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;

namespace EVTELIX
{
    // The mechanic crew member: its cooldown, and the blueprint and car-trade jobs it does.
    public class MechanicManager
    {
        [Inject]
        protected Settings settings;
        [Inject]
        private Network.Client client;
        [Inject]
        private CrewManager crewManager;

        /// <summary>
        /// Holds the crew entry looked up in the profile, or null when the profile has none.
        /// </summary>
        private CrewMember mechanic;

        public CrewMember Mechanic
        {
            get
            {
                // While the cache is null, every read repeats the profile lookup, so a mechanic
                // added later is picked up.
                if (mechanic == null)
                {
                    CacheMechanic();
                }
                return mechanic;
            }
        }

        public bool IsLocked
        {
            get { return crewManager.IsCrewMemberLocked(CrewSpeciality.MECHANIC); }
        }

        public bool InCooldown
        {
            // Without a mechanic there is no cooldown and the time left is 0.
            get { return Mechanic != null && Mechanic.IsSleeping(settings.CurrentServerTime); }
        }

        public int CooldownTimeLeftSec
        {
            get { return Mechanic == null ? 0 : Mechanic.SleepTimeInSeconds(settings.CurrentServerTime); }
        }

        // The speed-up price for each hour of cooldown begun.
        public Price ResetCooldownPrice
        {
            get
            {
                var hourPrice = settings.GetPrice(network_crewConstants.CREW_MECHANIC_SPEED_UP_ONE_HOUR_PRICE_ID);
                // Each begun hour is charged in full. Example: 3601 seconds left gives 2 hours,
                // and 0 seconds gives 0 hours, so the price is 0.
                var hours = (int)Math.Ceiling(CooldownTimeLeftSec / 3600d);
                // Only the premium amount is set. A missing hour price makes the total 0.
                return new Price { PremiumAmount = hours * (hourPrice == null ? 0 : hourPrice.PremiumAmount) };
            }
        }

        // The settings hold no price for blueprint jobs or analysis yet: the jobs go unpriced.
        public bool IsBlueprintAnalysisActive { get; protected set; }

        public Price RedoPrice { get; protected set; }

        public Price BlueprintModifyPrice(UpgradeBlueprint bp)
        {
            return null;
        }

        public Price BlueprintUpgradePrice(UpgradeBlueprint bp)
        {
            return null;
        }

        public void CacheMechanic()
        {
            // A missing profile, a missing crew, or no mechanic in the crew all leave the cache at
            // null.
            CrewMember member = null;
            if (settings.Profile != null && settings.Profile.Crew != null)
            {
                settings.Profile.Crew.TryGetValue(CrewSpeciality.MECHANIC, out member);
            }
            mechanic = member;
        }

        public virtual void ResetCooldown(Action<CrewMechanicResetCooldownResponse> onSuccess, Action<Exception> onFailure)
        {
            // The price is worked out at send time from the cooldown as it stands then.
            var request = new CrewMechanicResetCooldownRequest { Price = ResetCooldownPrice };
            client.Send<CrewMechanicResetCooldownRequest, CrewMechanicResetCooldownResponse>(Operation.CREW_MECHANIC_RESET_COOLDOWN, request,
                response => Done(onSuccess, response), onFailure);
        }

        /// <summary>
        /// Without a wild card the mechanic draws the whole blueprint; with one, the card gives its
        /// type and the player's category and unit are kept.
        /// </summary>
        public virtual void CreateBlueprint(PlayerCar playerCar, InventoryItem wildCard, UpgradeCategory category, UpgradeUnit unit, Action<CrewMechanicCreateBlueprintResponse> onSuccess, Action<Exception> onFailure)
        {
            var request = new CrewMechanicCreateBlueprintRequest { PlayerCarId = playerCar.Id };
            if (wildCard != null)
            {
                request.WildCardInventoryItemId = wildCard.Id;
                request.Category = category;
                request.Unit = unit;
            }
            client.Send<CrewMechanicCreateBlueprintRequest, CrewMechanicCreateBlueprintResponse>(Operation.CREW_MECHANIC_CREATE_BLUEPRINT, request,
                response => Done(onSuccess, response), onFailure);
        }

        public virtual void AnalyzeBlueprint(InventoryItem item, PlayerCar playerCar, Action<CrewMechanicAnalyzeBlueprintResponse> onSuccess, Action<Exception> onFailure)
        {
            var request = new CrewMechanicAnalyzeBlueprintRequest { InventoryItemId = item.Id, PlayerCarId = playerCar.Id };
            client.Send<CrewMechanicAnalyzeBlueprintRequest, CrewMechanicAnalyzeBlueprintResponse>(Operation.CREW_MECHANIC_ANALYZE_BLUEPRINT, request,
                response => Done(onSuccess, response), onFailure);
        }

        public virtual void ModifyOrUpgradeBlueprint(InventoryItem item, InventoryItem improver, PlayerCar playerCar, Action<CrewMechanicModifyOrUpgradeBlueprintResponse> onSuccess, Action<Exception> onFailure)
        {
            var request = new CrewMechanicModifyOrUpgradeBlueprintRequest { InventoryItemId = item.Id, ImproverInventoryItemId = improver.Id, PlayerCarId = playerCar.Id };
            // The improver item must carry its improver data. UPGRADE_1 and UPGRADE_2 take the
            // upgrade price, and every other type takes the modify price.
            var type = improver.UpgradeBlueprintImprover.Type;
            var price = type == UpgradeBlueprintImproverType.UPGRADE_1 || type == UpgradeBlueprintImproverType.UPGRADE_2
                ? BlueprintUpgradePrice(item.UpgradeBlueprint) : BlueprintModifyPrice(item.UpgradeBlueprint);
            // A null price leaves the request's Price unset instead of sending null.
            if (price != null)
            {
                request.Price = price;
            }
            client.Send<CrewMechanicModifyOrUpgradeBlueprintRequest, CrewMechanicModifyOrUpgradeBlueprintResponse>(Operation.CREW_MECHANIC_MODIFY_UPGRADE_BLUEPRINT, request,
                response => Done(onSuccess, response), onFailure);
        }

        public virtual void RedoBlueprint(InventoryItem item, PlayerCar playerCar, Action<CrewMechanicReworkBlueprintResponse> onSuccess, Action<Exception> onFailure)
        {
            var request = new CrewMechanicReworkBlueprintRequest { InventoryItemId = item.Id, PlayerCarId = playerCar.Id };
            if (RedoPrice != null)
            {
                request.Price = RedoPrice;
            }
            client.Send<CrewMechanicReworkBlueprintRequest, CrewMechanicReworkBlueprintResponse>(Operation.CREW_MECHANIC_REWORK_BLUEPRINT, request,
                response => Done(onSuccess, response), onFailure);
        }

        /// <summary>
        /// The failure callback returns a bool and is passed straight to the client. Success skips
        /// Done, so the cached mechanic is not re-read.
        /// </summary>
        public virtual void QueryTradeCar(PlayerCar playerCar, Action<CrewMechanicQueryCarDisassembleResponse> onSuccess, Func<Exception, bool> onFailure)
        {
            var request = new CrewMechanicQueryCarDisassembleRequest { PlayerCarId = playerCar.Id };
            client.Send<CrewMechanicQueryCarDisassembleRequest, CrewMechanicQueryCarDisassembleResponse>(Operation.CREW_MECHANIC_QUERY_CAR_DISASSEMBLE, request,
                onSuccess, onFailure);
        }

        // The car is taken apart for its prize.
        public virtual void TradeCar(PlayerCar playerCar, Action<Prize> onSuccess, Action<Exception> onFailure)
        {
            var request = new CrewMechanicCarDisassembleRequest { PlayerCarId = playerCar.Id };
            // A response without a prize still reaches the callback, with an empty Prize instead
            // of null.
            client.Send<CrewMechanicCarDisassembleRequest, CrewMechanicCarDisassembleResponse>(Operation.CREW_MECHANIC_CAR_DISASSEMBLE, request,
                response => Done(onSuccess, response.Prize ?? new Prize()), onFailure);
        }

        // The job puts the mechanic in cooldown, so the crew entry is read again.
        protected void Done<T>(Action<T> onSuccess, T response)
        {
            // The cache is refreshed before the callback fires, so the callback's reads of
            // InCooldown and the cooldown price use the newly read entry.
            CacheMechanic();
            onSuccess.Fire(response);
        }
    }
}
