/*
 * Every setter stores the state and shows it on its UI object. Any UI reference may be left empty,
 * so each use is null-checked. SetTileType sizes the RectTransform and any LayoutElement from
 * fixed small and big tile sizes. Info lines are addressed by index, and an index outside the
 * array is ignored. Taps come through the button wired in Awake and are routed by the loading and
 * locked state.
 */
using System;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

// A lobby desktop tile: name, background, up to two info lines with icon, text and timer, and the
// new, locked and loading marks. A tap runs OnEnabledTileClick, or OnDisabledTileClick when locked.
public class LobbyTile : MonoBehaviour {
    /// <summary>
    /// GetTileSize gives the size; Small and any unmatched value use the small square.
    /// </summary>
    public enum LobbyTileType {
        Small,
        SmallHorizontal,
        ExtraSmallHorizontal,
        WideHorizontal,
        Big,
        ExtraBig
    }

    /// <summary>
    /// Serialized so each line can be set up in the inspector; any of its fields may be left empty.
    /// </summary>
    [Serializable]
    public class InfoLine {
        public GameObject root;
        public Image icon;
        public Text text;
        public Timer timer;
    }

    /// <summary>
    /// Gap between tiles, counted into the widths of the double-wide types.
    /// </summary>
    const float SPACING = 10f;
    public static readonly Vector2 TILE_SMALL_SIZE = new Vector2(195f, 195f);
    public static readonly Vector2 TILE_BIG_SIZE = new Vector2(400f, 400f);

    [SerializeField]
    Button button;
    [SerializeField]
    Text tileNameText;
    [SerializeField]
    Image backgroundImage;
    [SerializeField]
    GameObject newLabelGO;
    [SerializeField]
    Animation newAnimation;
    [SerializeField]
    GameObject lockedGO;
    [SerializeField]
    GameObject loadingGO;
    /// <summary>
    /// Starts empty, so GetInfoLine and StopTimers have an array even when no lines are set up.
    /// </summary>
    [SerializeField]
    InfoLine[] infoLines = new InfoLine[0];
    [SerializeField]
    GameObject consumableGO;
    [SerializeField]
    Image consumableImage;
    [SerializeField]
    GameObject teamLogoGO;
    [SerializeField]
    TeamLogoController teamLogoController;

    bool isNew;
    bool isLocked;
    bool isLoading;

    public Action OnEnabledTileClick;
    public Action OnDisabledTileClick;
    /// <summary>
    /// Raised only when IsNew actually changes value.
    /// </summary>
    public event Action LabelNewHasUpdated;

    public LobbyTileType TileType { get; private set; }

    public bool IsNew {
        get { return isNew; }
        set {
            // The label is refreshed on every set, but the event fires only on a change.
            bool changed = isNew != value;
            isNew = value;
            if (newLabelGO != null)
                newLabelGO.SetActive(value);
            if (changed)
                LabelNewHasUpdated.Fire();
        }
    }

    public bool IsLocked {
        get { return isLocked; }
        set {
            isLocked = value;
            if (lockedGO != null)
                lockedGO.SetActive(value);
        }
    }

    public bool IsLoading {
        get { return isLoading; }
        set {
            isLoading = value;
            if (loadingGO != null)
                loadingGO.SetActive(value);
        }
    }

    protected virtual void Awake() {
        // Falls back to a Button on the same object; with neither, taps are never wired.
        if (button == null)
            button = GetComponent<Button>();
        if (button != null)
            button.onClick.AddListener(OnTileClick);
    }

    void OnTileClick() {
        // A loading tile ignores taps.
        if (IsLoading)
            return;

        // Locked tiles still answer taps, through the separate disabled handler.
        if (IsLocked)
            OnDisabledTileClick.Fire();
        else
            OnEnabledTileClick.Fire();
    }

    public void SetTileType(LobbyTileType tileType) {
        TileType = tileType;
        Vector2 size = GetTileSize(tileType);
        var rectTransform = transform as RectTransform;
        if (rectTransform != null)
            rectTransform.sizeDelta = size;

        var layoutElement = GetComponent<LayoutElement>();
        if (layoutElement != null) {
            // Min and preferred sizes are both set to the fixed size for any layout group that
            // arranges the tile.
            layoutElement.preferredWidth = layoutElement.minWidth = size.x;
            layoutElement.preferredHeight = layoutElement.minHeight = size.y;
        }
    }

    // Two small heights and the spacing make one big height, so two small tiles stack beside a big one.
    static Vector2 GetTileSize(LobbyTileType tileType) {
        switch (tileType) {
            case LobbyTileType.SmallHorizontal:
                // Big width with small height, 400 by 195.
                return new Vector2(TILE_BIG_SIZE.x, TILE_SMALL_SIZE.y);
            case LobbyTileType.ExtraSmallHorizontal:
                return new Vector2(TILE_SMALL_SIZE.x, TILE_SMALL_SIZE.y);
            case LobbyTileType.WideHorizontal:
                // Two big widths plus one gap, 400*2+10 = 810, spanning two big tiles side by
                // side.
                return new Vector2(TILE_BIG_SIZE.x * 2f + SPACING, TILE_SMALL_SIZE.y);
            case LobbyTileType.Big:
                return TILE_BIG_SIZE;
            case LobbyTileType.ExtraBig:
                return new Vector2(TILE_BIG_SIZE.x * 2f + SPACING, TILE_BIG_SIZE.y);
            default:
                return TILE_SMALL_SIZE;
        }
    }

    public void SetTileName(string tileName) {
        if (tileNameText != null)
            tileNameText.text = tileName ?? String.Empty;
    }

    public void SetBackground(Sprite sprite) {
        if (backgroundImage != null)
            backgroundImage.sprite = sprite;
    }

    // A line with neither icon nor text is hidden; any timer running on it is stopped.
    public void SetInfoLine(int index, Sprite icon, string text) {
        InfoLine line = GetInfoLine(index);
        if (line == null)
            return;

        // Any timer on the line is stopped and cleared before the new icon and text go in.
        if (line.timer != null)
            line.timer.StopAndClear();
        if (line.icon != null) {
            line.icon.sprite = icon;
            line.icon.gameObject.SetActive(icon != null);
        }
        if (line.text != null)
            line.text.text = text ?? String.Empty;
        if (line.root != null)
            line.root.SetActive(icon != null || !String.IsNullOrEmpty(text));
    }

    /// <summary>
    /// Shows the line and its timer and returns the timer to the caller; returns null for a bad
    /// index or a line without a timer.
    /// </summary>
    public Timer AttachTimerToInfoLine(int index) {
        InfoLine line = GetInfoLine(index);
        if (line == null)
            return null;

        if (line.root != null)
            line.root.SetActive(true);
        if (line.timer != null) {
            line.timer.gameObject.SetActive(true);
            line.timer.enabled = true;
        }
        return line.timer;
    }

    public void StopTimers() {
        // Null lines and lines without timers are skipped.
        foreach (var line in infoLines) {
            if (line != null && line.timer != null)
                line.timer.StopAndClear();
        }
    }

    public void ShowConsumable(Sprite icon) {
        if (consumableImage != null)
            consumableImage.sprite = icon;
        if (consumableGO != null)
            consumableGO.SetActive(icon != null);
    }

    public void ShowTeamLogo(TeamLogo logo) {
        // Hidden for a null logo; Init runs only when there is a logo.
        if (teamLogoGO != null)
            teamLogoGO.SetActive(logo != null);
        if (logo != null && teamLogoController != null)
            teamLogoController.Init(logo);
    }

    public void PlayNewAnimation() {
        if (newAnimation != null)
            newAnimation.Play();
    }

    InfoLine GetInfoLine(int index) {
        // Null for any index outside the array, so callers silently skip it.
        return index >= 0 && index < infoLines.Length ? infoLines[index] : null;
    }
}
