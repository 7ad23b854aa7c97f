using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public static class CarClassTierExtensions
{
    // The icon of the class-tier's code; no code (tier NONE) gives no icon.
    public static string GetIconName(this CarClassTier classTier)
    {
        Dictionary<CarClass, CarClassTierCode> codes;
        CarClassTierCode code;
        return network_commonConstants.CAR_CLASS_TIER_CODE.TryGetValue(classTier.Tier, out codes) && codes.TryGetValue(classTier.CarClass, out code)
            ? code.GetIconName()
            : string.Empty;
    }
}
