using System;
namespace EVTELIX.Network.Thrift.Model {
    /// <summary>Enum including all possible Team Styles</summary>
    public enum TeamStyle {
        /// <summary>
        /// FUN is 0 and the default style.
        /// </summary>
        FUN,
        GENERAL,
        PRO
    }
}
