namespace EVTELIX
{
    // What the config sets for the cars of one class and tier.
    public class CarClassTierConfig
    {
        // Converts a soft price of the class and tier to premium currency.
        public int PriceToPremiumDivisor { get; set; }
    }
}
