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
        // The car switches of the offline profile are kept by the settings that now stand.
        var dispatcher = DependencyInjector.Resolve<ApplicationEventDispatcher>();
        dispatcher.OnCarSwitched -= settings.OnCurrentProfileCarSwitched;
        dispatcher.OnCarSwitched += OnCurrentProfileCarSwitched;
    }

    public void AddPrice(int id, Price price)
    {
        Pricelist[id] = price;
    }
}
