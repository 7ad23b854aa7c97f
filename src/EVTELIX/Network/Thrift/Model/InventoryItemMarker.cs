/*
 * Defines one inventory item marker, valued 1, so zero names no member.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum InventoryItemMarker
    {
        INVENTORY_SLOT_PURCHASE_MOTIVATION = 1,
    }
}
