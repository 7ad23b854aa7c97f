/*
 * Shows clan race standings as one bar panel per clan, in live mode or final mode. If
 * SetFinalStats was called before OnStart, the stored results and the member's award are shown.
 * Otherwise it fetches current stats for the player's current car, and FillStats runs as the
 * callback. FillStats works out the highest and total clan points, sizes each panel's bar and
 * percent from them, marks the player's clan, and shows the time left.
 */
using EVTELIX.Network.Thrift.Model;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ClanRaceStandingsController : NguiScreenController
{
    [Inject]
    private GameEventManager gameEventManager;

    [SerializeField]
    private List<ClanStatistics> clanStatPanels;

    [SerializeField]
    private GameObject currentStatsGO;

    [SerializeField]
    private UILabel currentClanPoints;

    [SerializeField]
    private UILabel timeLeft;

    [SerializeField]
    private GameObject finalStatsGO;

    [SerializeField]
    private UILabel finalClanPointsEarned;

    [SerializeField]
    private UILabel finalStatsAward;

    /// <summary>
    /// Set by SetFinalStats. A non-null race result switches OnStart into final mode.
    /// </summary>
    private ClanRaceStats finalRaceStats;
    private ClanMemberStats finalMemberStats;

    public void SetFinalStats(ClanRaceStats raceStats, ClanMemberStats memberStats)
    {
        finalRaceStats = raceStats;
        finalMemberStats = memberStats;
    }

    protected override void OnAwake()
    {
        clanStatPanels.ForEach(stats => stats.gameObject.SetActive(false));
        currentStatsGO.SetActive(false);
        finalStatsGO.SetActive(false);
    }

    protected override void OnStart()
    {
        if(finalRaceStats == null)
        {
            currentStatsGO.SetActive(true);
            gameEventManager.GetClanRaceStats(settings.Profile.PlayerCars.CurrentCar, FillStats);
        }
        else
        {
            finalStatsGO.SetActive(true);
            // Missing member stats show a zero award and zero points.
            finalStatsAward.text = (finalMemberStats != null ? finalMemberStats.FundsAward : 0).ToString("0");
            finalClanPointsEarned.text = finalMemberStats != null ? finalMemberStats.ClanPoints.ToString("0") : "0";
            FillStats(finalRaceStats);
        }
    }

    private void FillStats(ClanRaceStats stats)
    {
        // Both stay 0 when ClanStats is null, which leaves every bar at base height and every
        // percent at 0.
        var pointsMax = 0L;
        var pointsTotal = 0L;
        if (stats.ClanStats != null)
        {
            foreach (var clanstat in stats.ClanStats)
            {
                pointsTotal += clanstat.ClanPoints;
                if(pointsMax < clanstat.ClanPoints)
                {
                    pointsMax = clanstat.ClanPoints;
                }
            }
        }

        clanStatPanels.Each((p, i) =>
        {
            // Panel index i is matched to ClanId. A clan missing from the data gets an empty
            // ClanStats so its panel still shows.
            var clanstats = stats.ClanStats != null ? stats.ClanStats.FirstOrDefault(c => c.ClanId == i) : null;
            if (clanstats == null) clanstats = new ClanStats();
            InitClan(p, clanstats, pointsMax, pointsTotal);
            // Highlights the panel whose index equals the player's clan.
            p.selectionFX.SetActive(i == settings.Profile.Clan);
        });

        currentClanPoints.text = settings.Profile.PlayerCars.CurrentCar.EarnedClanPoints.ToString("0");
        timeLeft.text = Localization.Get("clanEventTileLeft") + " " + FormatTime(stats.TimeLeftMinutes);
    }

    /// <summary>
    /// Bar height is 160 plus up to 250 by share of the leader, and the percent is the share of the
    /// total. For example, 300 points against a max of 600 and a total of 1200 gives a height of
    /// 285 and "25%".
    /// </summary>
    private void InitClan(ClanStatistics panel, ClanStats stats, long pointsMax, long pointsTotal)
    {
        float maxCoefficient = 0f;
        if (pointsMax > 0)
        {
            maxCoefficient = (stats.ClanPoints / (double)pointsMax).Clamp01().ToFloat();
        }
        float totalCoefficient = 0f;
        if (pointsTotal > 0)
        {
            totalCoefficient = (stats.ClanPoints / (double)pointsTotal).Clamp01().ToFloat();
        }
        var columnHeight = 160 + (int)(250f * maxCoefficient);

        panel.gameObject.SetActive(true);
        panel.column.topAnchor.Set(0f, columnHeight);
        panel.labelPercent.text = (100f * totalCoefficient).ToString("#0.#") + "%";
        // The coefficient is read as a percentage bonus, so 50 displays as "x1.5".
        panel.labelClanPointsCoefficient.text = "x" + (stats.Coefficient / 100f  + 1f).ToString("#.##");
    }

    /// <summary>
    /// For example, 1575 minutes gives 1 day, 2 hours and 15 minutes, shown as "1d:02:15".
    /// </summary>
    private string FormatTime(int minutes)
    {
        var days = minutes / 1440;
        var hours = minutes % 1440 / 60;
        var mins = minutes % 60;
        return days + "d:" + hours.ToString("00") + ":" + mins.ToString("00");
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }
}
