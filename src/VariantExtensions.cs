using EVTELIX.Network.Thrift.Model;

public static class VariantExtensions
{
    // The server sends "fallback text,localization key"; the key wins when the client knows it. A
    // value the server did not send (the offline car series sets have none) reads as empty.
    public static string ParseServerLocalization(this Variant variant)
    {
        if (variant == null)
        {
            return string.Empty;
        }
        var value = variant.Value_string;
        if (value == null)
        {
            return variant.__isset.value_i32 ? variant.Value_i32.ToString() : string.Empty;
        }
        int comma = value.IndexOf(',');
        if (comma < 0)
        {
            return value;
        }
        var text = value.Substring(0, comma);
        var key = value.Substring(comma + 1);
        return key.Length > 0 && (text.Length == 0 || key.IsLocalizationKeyExists()) ? key.Localize() : text;
    }
}
