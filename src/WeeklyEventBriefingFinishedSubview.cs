using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// A finished weekly event in its briefing: the player's final place and the prize of the best
/// prize place it reached, or a note that it stayed out of the prizes.
/// </summary>
public class WeeklyEventBriefingFinishedSubview : MonoBehaviour
{
    [Inject]
    private RewardsManager rewardsManager;

    [SerializeField]
    private UILabel positionLabel;

    [SerializeField]
    private GameObject inTopGO;

    [SerializeField]
    private GameObject notInTopGO;

    [SerializeField]
    private Transform prizesParent;

    public void Init(GameEventWithRestrictionsModel model)
    {
        DependencyInjector.Inject(this);

        positionLabel.text = model.YourPosition > 0 ? model.YourPosition.ToString() : "labelNA".Localize();

        // Prize places are ranks up to their Place; the smallest Place the rank reaches pays.
        PlacePrize placePrize = model.YourPosition > 0 && model.PlacePrizes != null
            ? model.PlacePrizes.Where(pp => model.YourPosition <= pp.Place).OrderBy(pp => pp.Place).FirstOrDefault()
            : null;
        inTopGO.SetActive(placePrize != null);
        notInTopGO.SetActive(placePrize == null);

        prizesParent.DestroyChildren();
        if (placePrize != null && placePrize.Prize != null)
        {
            rewardsManager.SpawnRewards<MiniRewardController>(placePrize.Prize, prizesParent);
        }
    }
}
