using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class UpgradeItemDataModel
{
    public UpgradeCategory Category;
    public int StockCarId;
    public UpgradeUnit Unit;
    public Price InstallPrice;
    public List<Upgrade.Parameter> Parameters;
    public int CarRankAffect;

    public InventoryItem InventoryItem;
    public UpgradeBlueprint Blueprint;
    public PlayerCarUpgrade PlayerCarUpgrade;
    public int PlusPoints;
    public bool IsNew;

    // Negative means unset: the item is not an installed upgrade or not a default part.
    public int PlayerCarUpgradeId = -1;
    public short DefaultUpgradeSchema = -1;
}
