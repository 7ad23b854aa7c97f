using EVTELIX;
using EVTELIX.Network.Thrift.Model;

// Offline settings start from the ones the game held; prices are set locally.
public class OfflineSettings : Settings
{
    public OfflineSettings(Settings settings)
    {
        ClientVersionCode = settings.ClientVersionCode;
        PrivacyPolicy = settings.PrivacyPolicy;
        UsersOnline = settings.UsersOnline;
        LastLobbyPageIndex = settings.LastLobbyPageIndex;
        VipConfig = settings.VipConfig;
        DriftConfig = settings.DriftConfig;
        CareerUnlocks = settings.CareerUnlocks;
    }

    public void AddPrice(int id, Price price)
    {
        Pricelist[id] = price;
    }
}
