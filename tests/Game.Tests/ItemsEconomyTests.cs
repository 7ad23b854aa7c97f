using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using Xunit;

public class ItemsEconomyTests
{
    [Fact]
    public void Probe()
    {
        EngineLoop.Reset();
        DependencyInjector.ClearCache();
        DependencyInjector.ReplaceComponent<InAppPurchaseManager>(new OfflineInAppPurchaseManager());
        var settings = (Settings)typeof(Settings).GetMethod("Load", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
        DependencyInjector.ReplaceComponent(settings);
        settings.Profile = new EVTELIX.Profile(settings, 1);
        settings.Profile.Funds = 1000;
        System.Console.WriteLine("PROBE items=" + settings.Profile.InventoryItems.Count + " cars=" + settings.Profile.PlayerCars.Count());
        var market = DependencyInjector.Resolve<MarketManager>();
        System.Console.WriteLine("PROBE market=" + market.GetType());
    }
}
