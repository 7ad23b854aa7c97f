using System;

namespace EVTELIX.Network.Thrift.Model
{
    /**
 * <summary>Enum including all possible Team Types</summary>
 */
    public enum TeamType
    {
        /// <summary>
        /// OPEN is 0 and the default type.
        /// </summary>
        OPEN,
        CLOSED,
        HIDDEN,
    }
}
