/*
 * Declares the ClientAction enumeration, which has no named members.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum ClientAction
    {
    }
}
