/*
 * Variant value types: list kinds at 1 to 4, 5 unnamed, then STRING at 6 up to XML at 12.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum VariantType
    {
        STRING_LIST = 1,
        I32_LIST,
        I64_LIST,
        BOOL_LIST,
        STRING = 6,
        I32,
        I64,
        BOOL,
        BINARY,
        STRING_STRING_LIST,
        XML,
    }
}
