/*
 * Fills the popup's list with VIP time tiles. It prefers store in-apps of VIP_STATUS type, ordered
 * by subscription term. If there are none and a VIP status purchase is active, it uses the
 * configured purchases ordered by days. Tiles of both kinds refresh the status tile when they
 * report back.
 */
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class ProductListVipTime : MonoBehaviour
{
    [Inject]
    private EVTELIX.Settings settings;
    [Inject]
    private VipManager vipManager;
    [Inject]
    private ProductTileLoader tileLoader;
    [Inject]
    private ProductManager productManager;

    private ProductListPopupScreen container;

    public void Init(ProductListPopupScreen container)
    {
        DependencyInjector.Inject(this);
        this.container = container;

        var inApps = productManager.InappProducts
            .Where(product => product.Product.SubscriptionType == SubscriptionType.VIP_STATUS)
            .OrderBy(p => p.Product.SubscriptionTerm).ToArray();

        // Any VIP in-app wins over configured purchases. With neither, the list stays empty, but
        // the alignment, tips and status tile are still set.
        if (inApps.Length > 0)
        {
            foreach (var inApp in inApps)
            {
                var tile = tileLoader.LoadVipTime(container.SnapList.ContentRoot);
                tile.InitInApp(inApp, UpdateStatusTile);
            }
        }
        else if (vipManager.IsVipStatusPurchaseActive())
        {
            var checkPurchases = settings.VipConfig.VipStatusPurchase.Purchases.OrderBy(p => p.Days);
            foreach (var vipStatusPurchase in checkPurchases)
            {
                var tile = tileLoader.LoadVipTime(container.SnapList.ContentRoot);
                tile.InitStatusPurchase(vipStatusPurchase, UpdateStatusTile);
            }
        }
        container.SnapList.Align(false);
        container.Tips.text = "labelSubscriptionInfo".Localize();
        container.StatusTile.Init(SubscriptionType.VIP_STATUS);
    }

    private void UpdateStatusTile()
    {
        container.StatusTile.UpdateTile();
    }
}
