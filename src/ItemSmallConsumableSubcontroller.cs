using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Small consumable card: the consumable's name and the amount gained; a discarded gain (the
/// inventory was full) is marked as such.
/// </summary>
public class ItemSmallConsumableSubcontroller : AbstractItemSubcontroller
{
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel countLabel;
    [SerializeField]
    private GameObject discardedGO;

    public void Init(Consumable consumable, int amount, bool discarded)
    {
        nameLabel.text = ("Consumable_" + consumable).Localize();
        countLabel.text = discarded ? string.Empty : "x" + amount;
        discardedGO.SetActive(discarded);
    }
}
