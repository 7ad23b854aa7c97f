using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One racer of the season's top in the lobby tile's running line: rank, flag, name and season
/// points.
/// </summary>
[DisallowMultipleComponent]
public class SeasonTileLeaderboardEntryController : MonoBehaviour
{
    [Inject]
    private SpriteManager spriteManager;

    [SerializeField]
    private Text rankText;

    [SerializeField]
    private Image countryImage;

    [SerializeField]
    private Text nameText;

    [SerializeField]
    private Text seasonPointsText;

    // Unset thrift fields render as blank text or no flag, as in the season leaderboard entries.
    public void Init(LeaderboardEntry entry)
    {
        DependencyInjector.Inject(this);

        rankText.text = entry.__isset.rank ? entry.Rank.ToString() : string.Empty;
        countryImage.sprite = entry.__isset.countryId ? spriteManager.GetCountryIcon(entry.CountryId) : null;
        countryImage.gameObject.SetActive(countryImage.sprite != null);
        nameText.text = entry.Name ?? string.Empty;
        seasonPointsText.text = entry.__isset.seasonPoints ? "ª" + entry.SeasonPoints : string.Empty;
    }
}
