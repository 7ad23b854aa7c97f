/*
 * Builds one prize box tile per prize box listed in the player's profile purchase products, up to
 * the number of placeholders. When a tile's free claim ends, every tile is refreshed. LoadTiles
 * returns null because this page has no in-app products.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class PremiumScreenPrizeBoxPage : PremiumScreenPage
{
    [Inject]
    private UIManager uiManager;
    [Inject]
    private GiftsManager giftsManager;
    [Inject]
    private Analytics analytics;
    
    private readonly List<ProductTilePrizebox> tiles = new List<ProductTilePrizebox>();


    public override void UpdatePage()
    {
        tiles.ForEach(b =>
        {
            b.UpdateView();
        });
    }

    private void LoadPrizeBoxTiles()
    {
        PurchaseProducts purchaseProducts = Settings.Profile.PurchaseProducts;
        // With no prize boxes set, no tiles are built and the placeholders are left untouched.
        if (!purchaseProducts.__isset.prizeBoxes)
            return;

        int i = 0;
        // With 4 prize boxes and 3 placeholders, only the first three get tiles.
        for (; i < purchaseProducts.PrizeBoxes.Count && i < Placeholders.Length; i++)
        {
            ProductTilePrizebox newTile = TileLoader.LoadPrizebox(purchaseProducts.PrizeBoxes[i], Placeholders[i]);
            newTile.OnFreeClaimOver += r => {
                UpdatePage();
            };
            newTile.name = newTile.name + "-" + i;

            tiles.Add(newTile);
        }
    }

    protected override List<InAppProductInfo> LoadTiles()
    {
        LoadPrizeBoxTiles();
        return null;
    }
}
