/*
 * Base for a lobby page of tiles. InitPage initialises the optional crew panel and then the
 * subclass layout; UpdatePage refreshes the crew before the subclass content. Subclasses build
 * nested horizontal and vertical layout groups with the sublayout helpers and create tiles through
 * InstantiateTile or CreateLobbyDesktopTile. Both pass through InitLobbyTile, which records the
 * tile in Tiles and subscribes the new-mark counter so the page button shows how many tiles are
 * new.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class LobbyPage : MonoBehaviour
{
    // The lobby's page indices, once the hardcore page is removed; LobbyScreen.GoToPage takes them.
    public const int Garage = 0;
    public const int Premium = 1;
    public const int Home = 2;
    public const int Events = 3;
    public const int LiveRace = 4;

    [SerializeField]
    protected GameObject tilePrefab;
    [SerializeField]
    protected Transform tilesLayoutTransform;

    [SerializeField]
    private GameObject pageButtonNewMarkGO;
    [SerializeField]
    private LobbyCrewPanel crewPanel;

    /// <summary>
    /// Every tile registered through InitLobbyTile; UpdatePageNewMarksCount counts the new ones
    /// among them.
    /// </summary>
    protected readonly List<LobbyTile> Tiles = new List<LobbyTile>();

    /// <summary>
    /// Write-only flag that shows a plain "!" instead of a count; passing true finds the text even
    /// on an inactive child.
    /// </summary>
    protected bool PageMark
    {
        set
        {
            if (pageButtonNewMarkGO == null)
                return;

            pageButtonNewMarkGO.SetActive(value);
            pageButtonNewMarkGO.GetComponentInChildren<Text>(true).text = "!";
        }
    }

    public void InitPage()
    {
        if (crewPanel != null)
            crewPanel.Init();

        InitPageInternal();
    }

    protected abstract void InitPageInternal();

    /// <summary>
    /// The callback is passed on to UpdatePageInternal here.
    /// </summary>
    public void UpdatePage(System.Action callback = null)
    {
        if (crewPanel != null)
            crewPanel.UpdateCrew();

        UpdatePageInternal(callback);
    }

    /// <summary>
    /// Refreshes only the crew panel and leaves the tiles untouched.
    /// </summary>
    public void UpdateCrew(System.Action callback = null)
    {
        crewPanel.UpdateCrew();
    }

    protected abstract void UpdatePageInternal(System.Action callback = null);

    protected void UpdatePageNewMarksCount()
    {
        if (pageButtonNewMarkGO == null)
            return;
        
        // Recounted from scratch whenever any tile's new label changes: two new tiles show "2",
        // and none hides the mark.
        int n = 0;
        foreach (var tile in Tiles)
        {
            if (tile.IsNew)
                n++;
        }

        pageButtonNewMarkGO.SetActive(n > 0);
        pageButtonNewMarkGO.GetComponentInChildren<Text>().text = n.ToString("0");
    }

    protected Transform CreateVerticalSublayout(Transform parent, float width)
    {
        return CreateSublayout(parent, width, true);
    }

    protected Transform CreateHorizontalSublayout(Transform parent, float height)
    {
        return CreateSublayout(parent, height, false);
    }

    private Transform CreateSublayout(Transform parent, float size, bool isVertical)
    {
        var sublayout = new GameObject(isVertical ? "VerticalSublayout" : "HorizontalSublayout");
        sublayout.ResetTransform(parent);
        var le = sublayout.AddComponent<LayoutElement>();
        // A vertical sublayout takes the size as its width, a horizontal one as its height; the
        // child layout group decides the arrangement.
        if (isVertical)
            le.preferredWidth = le.minWidth = size;
        else
            le.preferredHeight = le.minHeight = size;

        HorizontalOrVerticalLayoutGroup layout = null;
        if(isVertical)
            layout = sublayout.AddComponent<VerticalLayoutGroup>();
        else
            layout = sublayout.AddComponent<HorizontalLayoutGroup>();

        // Fixed 10-unit spacing, top-centre alignment and no forced expansion, so children keep
        // their preferred sizes.
        layout.spacing = 10f;
        layout.childAlignment = TextAnchor.UpperCenter;
        layout.childForceExpandWidth = layout.childForceExpandHeight = false;

        return sublayout.transform;
    }

    protected LobbyTile CreateLobbyDesktopTile(GameObject prefab, LobbyTile.LobbyTileType tileType, 
        Transform parent, bool isNew, bool isLocked, Sprite bgSprite, string title, 
        System.Action onPressed, System.Action onLockedPressed = null, string tileObjectName = "")
    {
        // InstantiateTile already registers the tile in Tiles, before the lock and new flags are
        // set here.
        var tile = InstantiateTile(prefab, tileType, parent, tileObjectName);
        tile.SetTileName(title);
        tile.IsLocked = isLocked;
        tile.IsNew = isNew;
        tile.IsLoading = false;
        tile.OnEnabledTileClick = onPressed;
        tile.OnDisabledTileClick = onLockedPressed;
        tile.SetBackground(bgSprite);

        return tile;
    }

    protected LobbyTile InstantiateTile(GameObject prefab, LobbyTile.LobbyTileType tileType, Transform parent, string tileObjectName = "EventTile")
    {
        var obj = prefab.Instantiate(parent);
        obj.name = tileObjectName;
        var tile = obj.GetComponent<LobbyTile>();

        InitLobbyTile(tile, tileType);

        return tile;
    }

    protected void InitLobbyTile(LobbyTile tile, LobbyTile.LobbyTileType? tileType = null)
    {
        // Registering here is what makes the tile count toward the page's new mark.
        Tiles.Add(tile);
        tile.LabelNewHasUpdated += UpdatePageNewMarksCount;

        // With no type given, SetTileType is not called and the tile keeps its current type.
        if (tileType.HasValue)
            tile.SetTileType(tileType.Value);

        tile.gameObject.SetActive(true);
    }
}
