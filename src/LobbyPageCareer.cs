/*
 * Career lobby page: InitPageInternal builds two rows of event tiles out of nested sublayouts, and
 * UpdatePageInternal refreshes them with UpdateEventTiles from LobbyPageWithEvents.
 */
using EVTELIX.Network.Thrift.Model;

public class LobbyPageCareer : LobbyPageWithEvents
{
    protected override void InitPageInternal()
    {
        DependencyInjector.Inject(this);

        // The top row is one small tile high and holds a wide team tournament tile beside an
        // extra-small rating ladder tile.
        var topHorizontalLayout = CreateHorizontalSublayout(tilesLayoutTransform, LobbyTile.TILE_SMALL_SIZE.y);

        // First row

        CreateAndInitEventTile(LobbyTile.LobbyTileType.WideHorizontal, EventType.TEAM_TOURNAMENT, topHorizontalLayout);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.ExtraSmallHorizontal, EventType.RATING_LADDER, topHorizontalLayout);

        // The middle row is one big tile high and split into three columns, each one big tile
        // wide.
        var middleRowLayout = CreateHorizontalSublayout(tilesLayoutTransform, LobbyTile.TILE_BIG_SIZE.y);

        // Second row

        var vertical1Layout = CreateVerticalSublayout(middleRowLayout, LobbyTile.TILE_BIG_SIZE.x);
        // The first column holds only the big career tile.
        CreateAndInitEventTile(LobbyTile.LobbyTileType.Big, EventType.CAREER, vertical1Layout);

        var vertical2Layout = CreateVerticalSublayout(middleRowLayout, LobbyTile.TILE_BIG_SIZE.x);
        // The second and third columns each stack two small horizontal tiles, top to bottom in
        // creation order.
        CreateAndInitEventTile(LobbyTile.LobbyTileType.SmallHorizontal, EventType.CLAN_TOURNAMENT, vertical2Layout);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.SmallHorizontal, EventType.UNDERGROUND_CHALLENGE, vertical2Layout);

        var vertical3Layout = CreateVerticalSublayout(middleRowLayout, LobbyTile.TILE_BIG_SIZE.x);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.SmallHorizontal, EventType.SPECIAL_RACE_SET, vertical3Layout);
        CreateAndInitEventTile(LobbyTile.LobbyTileType.SmallHorizontal, EventType.DRIVERS_BATTLE, vertical3Layout);
    }

    protected override void UpdatePageInternal(System.Action callback = null)
    {
        // The callback argument is not passed on from here.
        UpdateEventTiles();
    }
}
