/*
 * Shows the in-app products of one currency as tiles. Placeholders are filled in product order and
 * any left over are disabled. Clicking a tile starts a shop purchase, and the purchase's
 * completion callback raises OnProductPurchased.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class PremiumScreenCurrencyPage : PremiumScreenPage
{
    [Inject]
    private InAppPurchaseManager inAppPurchaseManager;
    [Inject]
    private ProductManager productManager;

    public CurrencyType Currency;

    public event Action<InAppProductInfo> OnProductPurchased;

    /// <summary>
    /// Replaced on every LoadTiles call, so UpdatePage refreshes only the latest set of tiles.
    /// </summary>
    private List<ProductTileCurrency> loadedTiles = new List<ProductTileCurrency>(); 

    public override void UpdatePage()
    {
        loadedTiles.ForEach(t => t.UpdateTile());
    }

    protected override List<InAppProductInfo> LoadTiles()
    {
        loadedTiles = new List<ProductTileCurrency>();
        // Keeps products whose currency type is set and equals Currency, and drops subscriptions.
        List<InAppProductInfo> loadedProducts = productManager.InappProducts
            .Where(p => p.Product.__isset.currencyType &&
                p.Product.CurrencyType == Currency &&
                !p.Product.__isset.subscriptionType)
                .ToList();

        // i carries over into the second loop. With 5 placeholders and 3 products, slots 0–2 get
        // tiles and slots 3–4 are disabled. Products beyond the placeholder count get no tile.
        int i = 0;
        for (; i < Placeholders.Length && i < loadedProducts.Count; i++)
        {
            ProductTileCurrency newTile = TileLoader.LoadCurrency(loadedProducts[i], Placeholders[i]);
            newTile.OnClick += OnPurchaseProduct;

            // The index suffix makes the tile names differ when several tiles are loaded from the
            // same template.
            newTile.name = newTile.name + "-" + i;
            loadedTiles.Add(newTile);
        }

        for (; i < Placeholders.Length; i++)
        {
            Placeholders[i].DisablePlaceholder();
        }

        return loadedProducts;
    }

    private void OnPurchaseProduct(InAppProductInfo product)
    {
        inAppPurchaseManager.Purchase(PurchaseSource.Shop, product, () =>
        {
            OnProductPurchased.Fire(product);
        });
    }
}
