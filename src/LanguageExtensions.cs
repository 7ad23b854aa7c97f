using EVTELIX.Network.Thrift.Model;

public static class LanguageExtensions
{
    // Arabic and Persian are written from right to left.
    public static bool IsRightToLeft(this Language language)
    {
        return language == Language.Arabic || language == Language.Persian;
    }
}
