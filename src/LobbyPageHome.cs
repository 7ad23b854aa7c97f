using EVTELIX;

/// <summary>
/// Home page of the lobby: the player's profile, the settings, and the team (the team's info, or the
/// team search for a player in no team).
/// </summary>
public class LobbyPageHome : LobbyPage
{
    [Inject] Settings settings;
    [Inject] UIManager uiManager;

    protected override void InitPageInternal()
    {
        DependencyInjector.Inject(this);

        CreateLobbyDesktopTile(tilePrefab, LobbyTile.LobbyTileType.Small, tilesLayoutTransform, false, false, null,
            "labelProfile".Localize(), () => uiManager.Open<ProfileScreen>().Init(ProfileScreen.StartingTab.Profile), null, "Tile-Profile");
        CreateLobbyDesktopTile(tilePrefab, LobbyTile.LobbyTileType.Small, tilesLayoutTransform, false, false, null,
            "labelSettings".Localize(), () => uiManager.Open<ProfileScreen>().Init(ProfileScreen.StartingTab.Settings), null, "Tile-Settings");
        CreateLobbyDesktopTile(tilePrefab, LobbyTile.LobbyTileType.SmallHorizontal, tilesLayoutTransform, false, false, null,
            "labelTeam".Localize(), OpenTeam, null, "Tile-Team");
    }

    protected override void UpdatePageInternal(System.Action callback = null)
    {
    }

    void OpenTeam()
    {
        if (settings.Profile.IsInTeam)
            uiManager.Open<TeamInfoController>().Init(settings.Profile.TeamId);
        else
            uiManager.Open<SearchTeamController>();
    }
}
