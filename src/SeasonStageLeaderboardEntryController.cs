/*
 * A stage leaderboard row that extends the base row with the car's brand and model, a result text,
 * and league up and down markers. Init hides both markers every time. The caller then turns them
 * on with SetLeagueColor, and the Highlighted properties report the markers' own active flags.
 */
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;
using LeaderboardEntry = EVTELIX.Network.Thrift.Model.LeaderboardEntry;

public class SeasonStageLeaderboardEntryController : SeasonLeaderboardEntryController
{
    [Inject]
    private Settings settings;

    [SerializeField]
    private Text carBrandText;
    [SerializeField]
    private Text carModelText;
    
    [SerializeField]
    private Text resultText;
    
    [SerializeField]
    private GameObject leagueDownRoot;
    [SerializeField]
    private Image leagueDownImage;
    [SerializeField]
    private GameObject leagueUpRoot;
    [SerializeField]
    private Image leagueUpImage;
    
    public bool LeagueDownHighlighted
    {
        get
        {
            return this.leagueDownRoot.activeSelf;
        }
    }

    public bool LeagueUpHighlighted
    {
        get
        {
            return this.leagueUpRoot.activeSelf;
        }
    }

    public override void Init(LeaderboardEntry entry, bool isPlayerEntry, Color backgroundColor, TrendColors trendColors)
    {
        base.Init(entry, isPlayerEntry, backgroundColor, trendColors);

        // The car is looked up only when a car id is set. Without one, both text fields are left
        // empty.
        var car = entry.__isset.carId ? this.settings.Cars[entry.CarId] : null;
        this.carBrandText.text = car != null ? car.BrandName : string.Empty;
        this.carModelText.text = car != null ? car.ShortModelName : string.Empty;

        this.resultText.text = GetResultText(entry);

        this.leagueDownRoot.SetActive(false);
        this.leagueUpRoot.SetActive(false);
    }

    public void SetLeagueColor(Color? downColor, Color? upColor)
    {
        SetLeagueColor(downColor, this.leagueDownRoot, this.leagueDownImage);
        SetLeagueColor(upColor, this.leagueUpRoot, this.leagueUpImage);
    }

    /// <summary>
    /// A null color hides the marker. Otherwise the marker is shown and tinted with that color.
    /// </summary>
    private static void SetLeagueColor(Color? color, GameObject root, Image image)
    {
        root.SetActive(color != null);
        if (color != null)
        {
            image.color = color.Value;
        }
    }

    /// <summary>
    /// Drift points take precedence over time and get a fixed prefix. Time is converted from
    /// milliseconds to seconds before formatting, so 83456 becomes 83.456. With neither value set,
    /// the result is empty.
    /// </summary>
    private static string GetResultText(LeaderboardEntry entry)
    {
        if (entry.__isset.driftPoints)
        {
            return "¬" + entry.DriftPoints.ToString();
        }

        return entry.__isset.timeInMillis ? (entry.TimeInMillis / 1000f).ToLocalizedSec(3, true) : string.Empty;
    }
}
