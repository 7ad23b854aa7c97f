using EVTELIX;

/// <summary>
/// Garage page of the lobby: tiles that take the current car to the garage's upgrades (on the car's
/// picture that the garage renders), to the customization and to the car shop, each in its own scene.
/// </summary>
public class LobbyPageGarage : LobbyPage
{
    [Inject] UIManager uiManager;
    [Inject] ShopFilter shopFilter;
    [Inject] CarAssetManager carAssetManager;

    protected override void InitPageInternal()
    {
        DependencyInjector.Inject(this);

        CreateLobbyDesktopTile(tilePrefab, LobbyTile.LobbyTileType.Big, tilesLayoutTransform, false, false, carAssetManager.GetGarageBackground(),
            "labelUpgrades".Localize(), () => uiManager.LoadScene<VMUpgradeCategories>(SceneName.Garage), null, "Tile-Upgrades");
        CreateLobbyDesktopTile(tilePrefab, LobbyTile.LobbyTileType.SmallHorizontal, tilesLayoutTransform, false, false, null,
            "labelCustomization".Localize(), () => uiManager.LoadScene<VMCustomizationMain>(SceneName.Customization), null, "Tile-Customization");
        CreateLobbyDesktopTile(tilePrefab, LobbyTile.LobbyTileType.SmallHorizontal, tilesLayoutTransform, false, false, null,
            "labelCarShop".Localize(), () => {
                shopFilter.Reset();
                uiManager.LoadScene(SceneName.Shop);
            }, null, "Tile-CarsDealer");
    }

    protected override void UpdatePageInternal(System.Action callback = null)
    {
    }
}
