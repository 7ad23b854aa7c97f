/*
 * Lists nine licenses; LICENSE_1 holds 0, so each value is one below its name's number.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum License
    {
        LICENSE_1,
        LICENSE_2,
        LICENSE_3,
        LICENSE_4,
        LICENSE_5,
        LICENSE_6,
        LICENSE_7,
        LICENSE_8,
        LICENSE_9,
    }
}
