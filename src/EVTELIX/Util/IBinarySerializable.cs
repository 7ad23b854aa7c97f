/*
 * Contract for types that write their own data to a BinaryWriter supplied by the caller.
 */
using System.IO;

namespace EVTELIX.Util
{
    public interface IBinarySerializable
    {
        void GetBinaryData(BinaryWriter writer);
    }
}
