/*
 * Fills a season standing row: it runs the base row setup, then shows a team logo and name, a clan
 * logo and localized clan name, or a not-a-clan-member label, depending on which id the entry
 * carries, and finally writes the season points.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;

public class SeasonStandingLeaderboardEntryController : SeasonLeaderboardEntryController
{
    [SerializeField]
    private GameObject teamLogoRoot;
    [SerializeField]
    private TeamLogoController teamLogoController;
    [SerializeField]
    private GameObject clanLogoRoot;
    [SerializeField]
    private Image clanLogoImage;
    [SerializeField]
    private Text teamOrClanNameText;
    [SerializeField]
    private Text seasonPointsText;

    public override void Init(LeaderboardEntry entry, bool isPlayerEntry, Color backgroundColor, TrendColors trendColors)
    {
        base.Init(entry, isPlayerEntry, backgroundColor, trendColors);

        // Team data wins when both ids are set, and each branch hides the other logo root.
        if (entry.__isset.teamId) {
            clanLogoRoot.SetActive(false);
            teamLogoRoot.SetActive(entry.TeamLogo != null);
            if (teamLogoRoot.activeSelf) {
                teamLogoController.Init(entry.TeamLogo);
            }
            teamOrClanNameText.text = entry.TeamName ?? string.Empty;

        } else if (entry.__isset.clanId) {
            teamLogoRoot.SetActive(false);
            // A clan without a sprite gets its logo root hidden.
            Sprite clanLogoSprite = spriteManager.GetClanLogo(entry.ClanId);
            clanLogoRoot.SetActive(clanLogoSprite != null);
            if (clanLogoRoot.activeSelf) {
                clanLogoImage.sprite = clanLogoSprite;
            }
            // The clan name is a localization key built from "clan" and the id.
            teamOrClanNameText.text = ("clan" + entry.ClanId).Localize();

        } else {
            // The team logo root is shown without calling Init, so the team logo controller keeps
            // what it last showed.
            teamLogoRoot.SetActive(true);
            clanLogoRoot.SetActive(false);
            teamOrClanNameText.text = "labelNotAClanMember".Localize();
        }

        // Points get a fixed leading character, and the text stays blank when points are unset.
        seasonPointsText.text = entry.__isset.seasonPoints ? "ª" + entry.SeasonPoints : string.Empty;
    }
}
