/*
 * Three mail address kinds, valued 0 to 2 in declaration order.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum MailAddressType
    {
        BROADCAST,
        PERSONAL,
        GROUP,
    }
}
