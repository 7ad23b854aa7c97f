using EVTELIX;
using UnityEngine;

/// <summary>
/// Home page of the lobby: the special offer tile, the player's profile, the settings, and the team
/// (the team's info, or the team search for a player in no team).
/// </summary>
public class LobbyPageHome : LobbyPage
{
    [Inject] Settings settings;
    [Inject] UIManager uiManager;

    [SerializeField]
    SpecialOfferTile specialOfferTile;

    protected override void InitPageInternal()
    {
        DependencyInjector.Inject(this);

        specialOfferTile.Init();
        InitLobbyTile(specialOfferTile.GetComponent<LobbyTile>(), LobbyTile.LobbyTileType.WideHorizontal);

        CreateLobbyDesktopTile(tilePrefab, LobbyTile.LobbyTileType.Small, tilesLayoutTransform, false, false, null,
            "labelProfile".Localize(), () => uiManager.Open<ProfileScreen>().Init(ProfileScreen.StartingTab.Profile), null, "Tile-Profile");
        CreateLobbyDesktopTile(tilePrefab, LobbyTile.LobbyTileType.Small, tilesLayoutTransform, false, false, null,
            "labelSettings".Localize(), () => uiManager.Open<ProfileScreen>().Init(ProfileScreen.StartingTab.Settings), null, "Tile-Settings");
        CreateLobbyDesktopTile(tilePrefab, LobbyTile.LobbyTileType.SmallHorizontal, tilesLayoutTransform, false, false, null,
            "labelTeam".Localize(), OpenTeam, null, "Tile-Team");
    }

    protected override void UpdatePageInternal(System.Action callback = null)
    {
        // The offers shown may have changed (a pass bought, an offer expired), so the rotation starts over.
        specialOfferTile.UpdateData();
    }

    void OpenTeam()
    {
        if (settings.Profile.IsInTeam)
            uiManager.Open<TeamInfoController>().Init(settings.Profile.TeamId);
        else
            uiManager.Open<SearchTeamController>();
    }
}
