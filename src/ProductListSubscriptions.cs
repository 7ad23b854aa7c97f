/*
 * Fills the popup's snap list with gold pass tiles for month, year and lifetime, in that order. An
 * unavailable overlay takes the place of any in-app that is missing. Each tile and the status tile
 * are then initialized. After a purchase, the popup closes if a lifetime pass is owned; otherwise
 * the tiles are initialized again.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;


public class ProductListSubscriptions : MonoBehaviour
{
    [Inject]
    private EVTELIX.Settings settings;
    [Inject]
    private ProductTileLoader tileLoader;
    [Inject]
    private ProductManager productManager;

    private ProductListPopupScreen container;
    
    /// <summary>
    /// Dictionary.Add throws if a type is added twice, so each subtype is loaded once per instance.
    /// </summary>
    private readonly Dictionary<SubscriptionSubType, ProductTileSubscription> subscriptionTiles = new Dictionary<SubscriptionSubType, ProductTileSubscription>();

    public void Init(ProductListPopupScreen container)
    {
        DependencyInjector.Inject(this);
        // container must be set before the tile loads below, since they parent under its snap
        // list.
        this.container = container;

        LoadSubscriptionTile(SubscriptionSubType.GOLD_PASS_MONTH);
        LoadSubscriptionTile(SubscriptionSubType.GOLD_PASS_YEAR);
        LoadSubscriptionTile(SubscriptionSubType.GOLD_PASS_LIFETIME);

        InitTiles();

        container.SnapList.Align(false);
        container.Tips.text = "labelSubscriptionInfo".Localize();
    }

    private void LoadSubscriptionTile(SubscriptionSubType type)
    {
        // An unavailable overlay takes the missing tile's place in the list, so the list keeps
        // three entries.
        if (productManager.GetSubscriptionInApp(type) != null)
            subscriptionTiles.Add(type, tileLoader.LoadSubscription(container.SnapList.ContentRoot));
        else
            tileLoader.LoadUnavailableOverlay(container.SnapList.ContentRoot);
    }

    private void InitTiles()
    {
        foreach (var tile in subscriptionTiles)
        {
            tile.Value.InitSpecificType(tile.Key, OnSubscriptionBought);
        }

        container.StatusTile.Init(SubscriptionType.GOLD_PASS);
    }

    private void OnSubscriptionBought()
    {
        if (settings.Profile.IsLifetimeSubBought())
        {
            container.CloseScreen();
        }
        else
        {
            // Re-initializes the existing tiles and the status tile in place; no tiles are added.
            InitTiles();
        }
    }
}
