using EVTELIX.Network.Thrift.Model;

/// <summary>
/// Live race page: the events that the career page does not show, real-time bets, random rumble,
/// car introduction, car series, the season and the leaderboards; the training and holiday tiles
/// are serialized on the page.
/// </summary>
public class LobbyPageLiveRace : LobbyPageWithEvents
{
    protected override void InitPageInternal()
    {
        // The serialized tiles first, then the ones created here join the same list.
        base.InitPageInternal();

        var topHorizontalLayout = CreateHorizontalSublayout(tilesLayoutTransform, LobbyTile.TILE_SMALL_SIZE.y);

        // First row

        CreateAndInitEventTile(LobbyTile.LobbyTileType.WideHorizontal, EventType.REALTIME_BET, topHorizontalLayout);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.ExtraSmallHorizontal, EventType.RUMBLE, topHorizontalLayout, "2");

        var middleRowLayout = CreateHorizontalSublayout(tilesLayoutTransform, LobbyTile.TILE_BIG_SIZE.y);

        // Second row

        var vertical1Layout = CreateVerticalSublayout(middleRowLayout, LobbyTile.TILE_BIG_SIZE.x);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.Big, EventType.CAR_INTRODUCTION, vertical1Layout);

        var vertical2Layout = CreateVerticalSublayout(middleRowLayout, LobbyTile.TILE_BIG_SIZE.x);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.SmallHorizontal, EventType.CAR_SERIES, vertical2Layout);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.SmallHorizontal, EventType.SEASON, vertical2Layout);

        var vertical3Layout = CreateVerticalSublayout(middleRowLayout, LobbyTile.TILE_BIG_SIZE.x);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.SmallHorizontal, EventType.LEAGUE_LEADERBOARD, vertical3Layout);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.SmallHorizontal, EventType.SHORT_TERM_LEADERBOARD, vertical3Layout);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.SmallHorizontal, EventType.DRIFT_SEASON, vertical3Layout);
    }

    protected override void UpdatePageInternal(System.Action callback = null)
    {
        UpdateEventTiles();
    }
}
