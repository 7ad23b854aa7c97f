using System;

namespace EVTELIX.Network.Thrift.Model
{
    /**
 * <summary> Enum representing the place in the game where the purchase request is originated. </summary>
 */
    public enum PurchaseSource
    {
        /// <summary>
        /// Unknown is 0, so an unset source reads as Unknown.
        /// </summary>
        Unknown,
        Shop,
        Lobby,
        Popup,
        CareerOffer,
        PurchaseOffer,
    }
}
