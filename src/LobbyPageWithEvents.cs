/*
 * Base class for lobby pages that show event tiles, combining tiles assigned in the inspector with
 * tiles created at runtime. Page init initializes each listed tile and, when its object also
 * carries a LobbyTile, initializes that as well. CreateAndInitEventTile instantiates a lobby tile,
 * attaches the EventTile subclass that matches the event type, sets its type and index,
 * initializes it and appends it to the same list. UpdateEventTiles then refreshes every tile in
 * that list, whether it came from the inspector or was created at runtime.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

// base class for pages which contain Event Tiles
public abstract class LobbyPageWithEvents : LobbyPage {

    /// <summary>
    /// Starts with the tiles assigned in the inspector, and CreateAndInitEventTile appends runtime
    /// tiles to it.
    /// </summary>
    [SerializeField]
    List<EventTile> eventTiles;

    protected List<EventTile> EventTiles {
        get { return eventTiles; }
    }

    protected override void InitPageInternal() {
        foreach (EventTile eventTile in EventTiles) {
            eventTile.Init();

            // init inherited LobbyTile
            LobbyTile lobbyTile = eventTile.GetComponent<LobbyTile>();
            // Tiles whose object lacks a LobbyTile get only their own Init.
            if (lobbyTile != null) InitLobbyTile(lobbyTile);
        }
    }

    protected LobbyTile CreateAndInitEventTile(LobbyTile.LobbyTileType tileType, EventType eventType,
        Transform parent, string postfix = "", int index = 0) {
        // InstantiateTile builds the tile from tilePrefab under the given parent, and the object
        // is renamed on the next line.
        LobbyTile lobbyTile = InstantiateTile(tilePrefab, tileType, parent, "EventTile");
        // For example, CAREER with postfix "-2" produces the name "EventTile-CAREER-2".
        lobbyTile.gameObject.name = "EventTile-" + eventType + postfix;

        EventTile eventTile = null;
        // Each listed event type maps to exactly one EventTile subclass, and any other value
        // leaves eventTile null.
        switch (eventType) {
            case EventType.RUMBLE:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileRumble>();
                break;
            case EventType.CAREER:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileCareer>();
                break;
            case EventType.CAR_SERIES:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileCarSeries>();
                break;
            case EventType.SEASON:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileLeagueTournament>();
                break;
            case EventType.DRIFT_SEASON:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileDriftSeason>();
                break;
            case EventType.REALTIME_BET:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileRealtimeBet>();
                break;
            case EventType.RATING_LADDER:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileRatingLadder>();
                break;
            case EventType.DRIVERS_BATTLE:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileDriversBattle>();
                break;
            case EventType.CLAN_TOURNAMENT:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileClanTournament>();
                break;
            case EventType.TEAM_TOURNAMENT:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileTeamTournament>();
                break;
            case EventType.SPECIAL_RACE_SET:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileSpecialRaceSet>();
                break;
            case EventType.CAR_INTRODUCTION:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileCarIntroduction>();
                break;
            case EventType.LEAGUE_LEADERBOARD:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileLeagueLeaderboard>();
                break;
            case EventType.UNDERGROUND_CHALLENGE:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileUndergroundChallenge>();
                break;
            case EventType.SHORT_TERM_LEADERBOARD:
                eventTile = lobbyTile.gameObject.AddComponent<EventTileShortTermLeaderboard>();
                break;
        }

        // For an unmapped type, the plain lobby tile is still returned, but it gets no event
        // component and is not added to EventTiles.
        if (eventTile != null) {
            // Type and index are assigned before Init, so they are already set while the tile
            // initializes.
            eventTile.EventType = eventType;
            eventTile.CurrentIndex = index;
            eventTile.Init();

            // Appended to the same list that InitPageInternal walks, so a later InitPageInternal
            // call initializes this tile again.
            EventTiles.Add(eventTile);
        }

        return lobbyTile;
    }

    protected void UpdateEventTiles() {
        foreach (EventTile eventTile in EventTiles) {
            eventTile.UpdateTile();
        }
    }
}
