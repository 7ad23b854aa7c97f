/*
 * Offer kinds valued 0 to 5, with 3 left unnamed.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum OfferType
    {
        IAP,
        BLUEPRINT,
        CAR,
        /// <summary>
        /// Set to 4 explicitly; PURCHASE follows at 5.
        /// </summary>
        CAREER = 4,
        PURCHASE,
    }
}
