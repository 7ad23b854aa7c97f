using EVTELIX.Network.Thrift.Model;

public static class CarClassTierCodeExtensions
{
    // Class-tier icons are named after the code, e.g. "Class-sD", "Class-rA1", "Class-pF".
    public static string GetIconName(this CarClassTierCode code)
    {
        return "Class-" + code;
    }
}
