/*
 * Sends car upgrade, suspension-upgrade and gearbox-tuning requests through the client. Upgrade
 * requests use PLAYER_CAR_UPGRADE and tuning requests use PLAYER_CAR_GEARBOX_TUNING, and callers
 * learn the result only through the callbacks.
 */
using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Thrift.Collections;

public class CarUpgradesManager
{
    [Inject]
    private Client client;

    [Inject]
    private GameEventManager gameEventManager;

    public virtual void Upgrade(PlayerCar playerCar, UpgradeCategory category, UpgradeUnit? unit, Price price, UpgradeItemDataModel model,
        Action onSuccess,
        Action onFailure)
    {
        var upgradeRequest = new UpgradeRequest
        {
            UpgradeCategory = category,
            UpgradePrice = price,
        };

        if (unit.HasValue)
        {
            upgradeRequest.UpgradeUnit = unit.Value;
        }

        // A negative schema or upgrade id means "not given", so that field stays unset in the
        // request.
        if (model.DefaultUpgradeSchema >= 0)
        {
            upgradeRequest.UpgradeSchema = model.DefaultUpgradeSchema;
        }
        if (model.PlayerCarUpgradeId >= 0)
        {
            upgradeRequest.UpgradeId = model.PlayerCarUpgradeId;
        }
        if(model.InventoryItem != null)
        {
            upgradeRequest.BlueprintId = model.InventoryItem.Id;
        }

        client.Send<UpgradeRequest, UpgradeResponse>(Operation.PLAYER_CAR_UPGRADE, upgradeRequest,
            r =>
            {
                // The race-prepare cache is reset for the event types the server returns before
                // onSuccess runs, so the success callback already sees the reset cache.
                gameEventManager.ResetRacePrepareCache(playerCar, r.ResetRacePrepareCacheForEventTypes);
                onSuccess.Invoke();
            },
            e =>
            {
                onFailure.Invoke();
            });
    }

    public virtual void UpgradeSuspension(InventoryItem item, Price price, Action onSuccess,
        Action onFailure)
    {
        var req = new UpgradeRequest
        {
            UpgradePrice = price,
            SuspensionUpgradeInventoryId = item.Id
        };

        client.Send<UpgradeRequest, UpgradeResponse>(Operation.PLAYER_CAR_UPGRADE, req,
              resp => onSuccess.Fire(),
              e => onFailure.Fire());
    }

    public virtual void DeleteTuningPresets(GearboxTuningPreset deletePreset, Action onSuccess, Action<Exception> onFailure = null)
    {
        var req = new GearboxTuneRequest()
        {
            DeleteTuningPresets = new THashSet<GearboxTuningPreset>() { deletePreset }
        };

        client.Send<GearboxTuneRequest, GearboxTuneResponse>(Operation.PLAYER_CAR_GEARBOX_TUNING, req,
            response => onSuccess.Invoke(),
            onFailure);
    }

    public virtual void SaveTuningPresets(Dictionary<GearboxTuningPreset, GearboxTuning> tuningPresets, GearboxTuning activeTuning, Action onSuccess, Action<Exception> onFailure = null)
    {
        var req = new GearboxTuneRequest();

        if(activeTuning != null)
        {
            req.ActiveTuning = activeTuning;
        }

        // A null or empty preset map is not sent. If activeTuning is also null, the request goes
        // out with neither field set.
        if(tuningPresets != null && tuningPresets.Count > 0)
        {
            req.TuningPresets = tuningPresets;
        }

        client.Send<GearboxTuneRequest, GearboxTuneResponse>(Operation.PLAYER_CAR_GEARBOX_TUNING, req,
           response => onSuccess.Invoke(),
           onFailure);
    }
}
