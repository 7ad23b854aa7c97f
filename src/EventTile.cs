using System;
using System.Text;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

/// <summary>
/// Drives the LobbyTile on the same object for one event type: name, background, info lines,
/// timers and the reaction to taps, active or locked.
/// </summary>
public abstract class EventTile : MonoBehaviour
{
    [Inject]
    protected Settings Settings;
    [Inject]
    protected UIManager UiManager;
    [Inject]
    protected UIAssetManager UiAssetManager;
    [Inject]
    protected GameEventManager GameEventManager;
    [Inject]
    protected SpriteManager SpriteManager;
    [Inject]
    protected TickersManager TickersManager;

    [SerializeField]
    private EventType eventType;

    private LobbyTile tile;

    public EventType EventType
    {
        get { return eventType; }
        set { eventType = value; }
    }

    public int CurrentIndex { get; set; }

    protected GameEvent GameEvent { get; set; }

    protected LobbyTile Tile
    {
        get
        {
            if (tile == null)
            {
                tile = GetComponent<LobbyTile>();
            }
            return tile;
        }
    }

    public void Init()
    {
        DependencyInjector.Inject(this);
        UpdateTile();
    }

    /// <summary>
    /// The tile is active when the current car has an event of this type and its group is unlocked.
    /// </summary>
    public virtual void UpdateTile()
    {
        DependencyInjector.Inject(this);
        GameEvent = Settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType);
        if (GameEvent == null || !Settings.Profile.Locks.IsUnlocked(CareerTickerUnlockableContent()))
        {
            InitLocked();
        }
        else
        {
            InitActive();
        }
    }

    protected virtual void InitLocked()
    {
        Tile.IsLoading = false;
        Tile.IsLocked = true;
        Tile.OnEnabledTileClick = OnEnabledTileClick;
        Tile.OnDisabledTileClick = OnDisabledTileClick;
        SetBackgroundAndName();
        SetLockedInfoLines();
    }

    protected void InitActive()
    {
        Tile.IsLoading = false;
        Tile.IsLocked = false;
        Tile.OnEnabledTileClick = OnEnabledTileClick;
        Tile.OnDisabledTileClick = OnDisabledTileClick;
        Tile.ShowConsumable(null);
        SetBackgroundAndName();
        SetInfoLines();
        InitTimer();
    }

    protected void InitLoading()
    {
        Tile.IsLoading = true;
        Tile.StopTimers();
    }

    protected abstract void SetInfoLines();

    // Line 0 says why the tile is locked: not unlocked yet, or no event at the moment.
    protected virtual void SetLockedInfoLines()
    {
        Tile.StopTimers();
        Tile.ShowConsumable(null);
        bool unlocked = Settings.Profile.Locks.IsUnlocked(CareerTickerUnlockableContent());
        Tile.SetInfoLine(0, unlocked ? null : UiAssetManager.LoadSpriteFromAtlas("Lock"), (unlocked ? "labelEventNA" : "labelLocked").Localize());
        Tile.SetInfoLine(1, null, null);
    }

    protected virtual UnlockableContent CareerTickerUnlockableContent()
    {
        return UnlockableContent.EVENT_GROUP_DAILY;
    }

    protected virtual void OnEnabledTileClick()
    {
    }

    protected virtual void OnDisabledTileClick()
    {
        UnlockableContent content = CareerTickerUnlockableContent();
        if (!Settings.Profile.Locks.IsUnlocked(content))
        {
            TickersManager.ShowLocalizedMessage(Settings.LocalizeUnlockMessage("labelUnlockNotifEventLobby", content));
        }
        else
        {
            TickersManager.ShowMessage("labelEventNA");
        }
    }

    protected virtual void InitTimer()
    {
    }

    /// <summary>
    /// Counts down on an info line to a unix timestamp; noTimeText shows when there is no time left
    /// (or none is known, -1), and onFinish runs when the countdown ends.
    /// </summary>
    protected void SetupTimer(int line, int timestamp, string noTimeText, Action onFinish)
    {
        Timer timer = Tile.AttachTimerToInfoLine(line);
        if (timer != null)
        {
            timer.Init(timestamp, onFinish, noTimeText, noTimeText);
        }
    }

    protected void ReloadEvents()
    {
        ReloadEvents(null);
    }

    // The events of the current car are fetched again, then the tile is rebuilt before the callback.
    protected void ReloadEvents(Action callback)
    {
        InitLoading();
        GameEventManager.ForceReloadEventsForCurrentCar(() =>
        {
            if (this.IsNull())
            {
                return;
            }
            UpdateTile();
            callback.Fire();
        });
    }

    protected virtual void SetBackgroundAndName()
    {
        Tile.SetTileName(GameEvent != null && !string.IsNullOrEmpty(GameEvent.Name)
            ? GameEvent.Name
            : EventType.ToString().Localize());
        Tile.SetBackground(GetBackgroundSprite(EventType));
    }

    protected virtual Sprite GetBackgroundSprite(EventType type)
    {
        return UiAssetManager.LoadSprite(GetBackgroundSpriteName(type));
    }

    // CAR_INTRODUCTION on a big tile gives "EventTiles/CarIntroduction_Big".
    protected virtual string GetBackgroundSpriteName(EventType type)
    {
        var name = new StringBuilder("EventTiles/");
        foreach (string word in type.ToString().Split('_'))
        {
            if (word.Length > 0)
            {
                name.Append(word[0]).Append(word.Substring(1).ToLowerInvariant());
            }
        }
        if (Tile.TileType == LobbyTile.LobbyTileType.Big || Tile.TileType == LobbyTile.LobbyTileType.ExtraBig)
        {
            name.Append("_Big");
        }
        return name.ToString();
    }
}
