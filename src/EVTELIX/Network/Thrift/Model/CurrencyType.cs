/*
 * Currency kinds numbered from 0, so CASH equals default(CurrencyType).
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum CurrencyType
    {
        CASH,
        GOLD,
        FUNDS,
    }
}
