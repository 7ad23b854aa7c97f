/// <summary>
/// Maps the premium and money page names to the premium screen's gold and cash page indices.
/// </summary>
public static class PremiumPage
{
    public const int Premium = PremiumScreen.PAGE_GOLD;
    public const int Money = PremiumScreen.PAGE_CASH;
}
