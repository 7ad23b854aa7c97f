using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Small suspension upgrade card: the tuning type and level, the car it is for, and the market lock.
/// </summary>
public class ItemSmallSuspensionUpgradeSubcontroller : AbstractItemSubcontroller
{
    [Inject]
    private Settings settings;

    [SerializeField]
    private UILabel typeLabel;
    [SerializeField]
    private UILabel levelLabel;
    [SerializeField]
    private UILabel carNameLabel;
    [SerializeField]
    private GameObject lockMarketGO;

    private void Awake()
    {
        DependencyInjector.Inject(this);
    }

    public void Init(SuspensionTuningUpgrade upgrade, bool lockMarket)
    {
        typeLabel.text = upgrade.Type.Localize();
        levelLabel.text = upgrade.Level.Localize();
        carNameLabel.text = settings.Cars[upgrade.CarId].ModelName;
        lockMarketGO.SetActive(lockMarket);
    }
}
