/// <summary>
/// The offers the lobby's special offer tile rotates through, in order; PremiumShop comes first
/// because the rotation wraps around to it.
/// </summary>
public enum LobbyPageSpecialOfferType
{
    PremiumShop,
    Subscription,
    Blueprint,
    Car,
    UnityAd,
    Car_Discount,
    FirstPurchaseX2,
    CareerSpecialOffer,
}
