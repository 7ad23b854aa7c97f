/*
 * Turns prize data into reward UI objects. The public overloads extract a list of TBase prize
 * items and pass it down to SpawnReward, which chooses a prefab by controller type, instantiates
 * it under the given parent and hands it the prize. ToCareerOfferBonusReward builds the career
 * offer's reward list without its car.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.PrizeViewWrappers;
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;
using UnityEngine;

public class RewardsManager
{
    public List<RewardPrize> ToCareerOfferBonusReward(ProductManager.CareerOffer offer)
    {
        List<RewardPrize> rewards = offer.InApp.Product.Prize.ToRewardPrizes();

        // VIP points come from the product rather than its prize, so they are added here.
        rewards.Add(new RewardPrize(new PrizeVipPoints{ amount = offer.InApp.Product.VipPoints }));

        // Only the first car prize is removed. If there is none, FirstOrDefault gives null and
        // Remove returns false without throwing.
        rewards.Remove(rewards.FirstOrDefault(prize => prize.PrizeItem is PrizeCar));

        return rewards;
    }

    public List<T> SpawnRewards<T>(CrewMechanicQueryCarDisassembleResponse response, Transform parent, bool groupPrizes = false) where T : AbstractRewardController
    {
        return SpawnRewards<T>(response.ExtractPrizes(groupPrizes), parent );
    }

    public List<T> SpawnRewards<T>(Prize prize, Transform parent, PrizeExtention.ExtractPrizeConfig config = null) where T : AbstractRewardController
    {
        return SpawnRewards<T>(prize.ExtractPrizes(config), parent);
    }

    public T SpawnReward<T>(Prize prize, Transform parent, PrizeExtention.ExtractPrizeConfig config = null) where T : AbstractRewardController
    {
        List<TBase> prizes = prize.ExtractPrizes(config);

        if (prizes == null || prizes.Count == 0)
        {
            return null;
        }

        // Only the first extracted prize is shown; the rest are ignored.
        return SpawnReward<T>(prizes[0], parent);
    }

    public T SpawnReward<T>(RewardPrize prize, Transform parent) where T : AbstractRewardController
    {
        return SpawnReward<T>(prize.PrizeItem, parent);
    }

    public List<T> SpawnRewards<T>(List<TBase> prizes, Transform parent)  where T : AbstractRewardController
    {
        List<T> rewards = new List<T>();

        for (var i = 0; i < prizes.Count; i++)
        {
            rewards.Add(SpawnReward<T>(prizes[i], parent));
        }

        return rewards;
    }

    private T SpawnReward<T>(TBase prize, Transform parent) where T : AbstractRewardController
    {
        // Only the exact types MiniRewardController and BigRewardController are handled. Any other
        // T returns null, which the list overload then adds as a null entry.
        if (typeof (T) == typeof (MiniRewardController))
        {
            return SpawnRewardController<T>(prize, parent, "Element-RewardMini");
        }
        else if (typeof (T) == typeof (BigRewardController))
        {
            return SpawnRewardController<T>(prize, parent, "Element-Reward");
        }

        return null;
    }

    private T SpawnRewardController<T>(TBase prize, Transform parent, string prefabName) where T : AbstractRewardController
    {
        var miniObject = Resources.Load (prefabName) as GameObject;
        GameObject objMini = (GameObject) UnityEngine.Object.Instantiate (miniObject);
        // Passing false keeps the prefab's local layout relative to the new parent, not its world
        // position.
        objMini.transform.SetParent (parent, false);
        var result = objMini.GetComponent<T>();
        result.SetAward(prize);
        return result;
    }
}
