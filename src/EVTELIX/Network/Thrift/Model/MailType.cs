/*
 * Seven mail kinds, valued 0 to 6 in declaration order.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum MailType
    {
        SYSTEM,
        ORDINARY,
        GROUP,
        SUPPORT,
        INVITE,
        GIFT,
        FROM_DEVELOPERS,
    }
}
