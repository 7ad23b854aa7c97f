using EVTELIX;
using EVTELIX.Network.Thrift.Model;

// Texts come from the localization config that Settings holds. A key missing in the current
// language falls back to English, then to the key itself.
public static class Localization
{
    public static Language Language { get; set; }

    public static bool Exists(string key)
    {
        return DependencyInjector.Resolve<Settings>().ContainsLocalization(Language, key);
    }

    public static string Get(string key)
    {
        var settings = DependencyInjector.Resolve<Settings>();
        string text;
        if (settings.TryGetLocalization(Language, key, out text)
            || (Language != Language.English && settings.TryGetLocalization(Language.English, key, out text)))
        {
            return text;
        }
        return key;
    }

    public static string Localize(string key)
    {
        return Get(key);
    }
}
