/*
 * Base for one row of a season leaderboard. Init copies a LeaderboardEntry into the row's rank,
 * flag, name, trend marker and background, then wires the row's button to open that user's short
 * profile. Root, Parent and RectTransform are resolved on first access and cached. Rows marked
 * hidden show a ticker message instead of opening the profile.
 */
using EVTELIX.Network.Thrift.Model;
using System;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public abstract class SeasonLeaderboardEntryController : MonoBehaviour
{
    /// <summary>
    /// Colours for the three trend states, chosen in SetTrend from the entry's rankImproved field.
    /// </summary>
    [Serializable]
    public class TrendColors
    {
        [SerializeField]
        public Color up;

        [SerializeField]
        public Color down;

        [SerializeField]
        public Color equal;
    }

    [Inject]
    protected SpriteManager spriteManager;

    [Inject]
    protected ShortProfileManager shortProfileManager;

    [Inject]
    protected TickersManager tickersManager;

    [SerializeField]
    private Text rankText;

    [SerializeField]
    private Image countryImage;

    [SerializeField]
    private Text nameText;

    [SerializeField]
    private Text trendText;

    [SerializeField]
    private Image backgroundImage;

    [SerializeField]
    private Button button;

    private long userId;

    private bool hiddenProfile;

    private GameObject root;

    private GameObject parent;

    private RectTransform rectTransform;

    public GameObject Root
    {
        get
        {
            if (root == null)
            {
                root = gameObject;
            }
            return root;
        }
    }

    public GameObject Parent
    {
        get
        {
            if (parent == null)
            {
                parent = Root.transform.parent.gameObject;
            }
            return parent;
        }
    }

    public RectTransform RectTransform
    {
        get
        {
            if (rectTransform == null)
            {
                rectTransform = Root.GetComponent<RectTransform>();
            }
            return rectTransform;
        }
    }

    public bool IsVisible
    {
        get
        {
            // Uses activeSelf, so only the row and its direct parent are checked, not ancestors
            // further up.
            return Root.activeSelf && Parent.activeSelf;
        }
    }

    public Selectable Selectable
    {
        get
        {
            return button;
        }
    }

    public virtual void Init(LeaderboardEntry entry, bool isPlayerEntry, Color backgroundColor, TrendColors trendColors)
    {
        DependencyInjector.Inject(this);

        userId = entry.UserId;
        // The player's own row never counts as hidden, whatever the entry says.
        hiddenProfile = !isPlayerEntry && entry.HiddenProfile;
        // Fields not set on the entry leave the rank empty and the flag sprite null.
        rankText.text = entry.__isset.rank ? entry.Rank.ToString() : string.Empty;
        countryImage.sprite = entry.__isset.countryId ? spriteManager.GetCountryIcon(entry.CountryId) : null;
        nameText.text = entry.Name ?? string.Empty;

        SetTrend(entry, trendColors);

        backgroundImage.color = backgroundColor;

        button.onClick.AddListener(OnPressed);
    }

    private void SetTrend(LeaderboardEntry entry, TrendColors trendColors)
    {
        // Set and true shows the up marker, set and false the down marker, and unset the neutral
        // marker; the colour follows the same three cases.
        trendText.text = entry.__isset.rankImproved ? (entry.RankImproved ? "}" : "{") : "*";
        trendText.color = entry.__isset.rankImproved ? (entry.RankImproved ? trendColors.up : trendColors.down) : trendColors.equal;
    }

    private void OnPressed()
    {
        if (hiddenProfile)
        {
            tickersManager.ShowMessage("labelTickerProfileHidden");
        }
        else
        {
            // The callback shows the same hidden-profile ticker; ShowProfileScreen decides when to
            // call it.
            shortProfileManager.ShowProfileScreen(userId, () => tickersManager.ShowMessage("labelTickerProfileHidden"));
        }
    }
}
