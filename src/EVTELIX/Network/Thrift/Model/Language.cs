/*
 * Names 14 languages valued 0 to 13 in declaration order, lining up by position with Locale's
 * members.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum Language
    {
        English,
        Russian,
        Chinese,
        Thai,
        Korean,
        Japanese,
        BrazilianPortuguese,
        German,
        Italian,
        French,
        Spanish,
        AmericanSpanish,
        Arabic,
        Persian,
    }
}
