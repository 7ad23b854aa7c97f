/*
 * Fills one panel of the leaderboard list from a slice of entries. Init picks the top layout when
 * the first entry has rank 1 and the other layout otherwise. It writes each entry into a slot of
 * topElements through ShowRow, then hides every slot after the last one used. Rows belonging to
 * the player's team and to the player are marked using the profile from the injected settings.
 */
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class CarIntroLeaderboardListElement : QuickGettersMonoBehaviour
{
    [SerializeField]
    private GameObject topRows;

    [SerializeField]
    private GameObject firstPanelRows;

    [Inject]
    private EVTELIX.Settings settings;

    [SerializeField]
    private GameObject[] topElements;

    /// <summary>
    /// Rank colors: gold for 1st, green for 2nd to 5th and for the player's own row background,
    /// blue for 6th to 25th.
    /// </summary>
    Color goldColor = new Color(0.9019608f, 0.50980395f, 0.07058824f, 1f);
    Color greenColor = new Color(0.11764706f, 0.7607843f, 0f, 1f);
    Color blueColor = new Color(0.15294118f, 0.7529412f, 0.93333334f, 1f);


    void Awake()
    {
        // Fills the injected fields, including the settings that Init reads.
        DependencyInjector.Inject(this);
    }

    public void Init(List<LeaderboardEntry> leaderboardPanel)
    {
        int dataIdx = 0;

        bool firstPanel = false;
        // The layout follows the first entry's rank, not the panel's position in the list.
        if (leaderboardPanel[0].Rank == 1)
        {
            topRows.SetActive(true);
            firstPanelRows.SetActive(false);
            firstPanel = true;
        }
        else
        {
            // Other panels start at slot 5, so eleven rows fill slots 5 to 15.
            dataIdx = 5;

            topRows.SetActive(false);
            firstPanelRows.SetActive(true);
        }

        long teamId = 0;
        long userId = 0;
        bool isTeamFree = !settings.Profile.HasTeam;
        if (!isTeamFree)
        {
            teamId = settings.Profile.TeamId;
        }

        userId = settings.Profile.Id;

        for (int i = 0; i < leaderboardPanel.Count; i++)
        {
            // In the top layout slots 5 to 15 are skipped, so a sixth row would go to slot 16.
            if (firstPanel && dataIdx == 5)
            {
                dataIdx = 16;
            }

            LeaderboardEntry entry = leaderboardPanel[i];
            GameObject go = this.topElements[dataIdx];
            ShowRow(go, entry, isTeamFree, teamId, userId);
            dataIdx++;
        }

        // For example, a top panel of five rows ends with dataIdx at 5 and hides slot 5 onward.
        for (int i = dataIdx; i < this.topElements.Length; i++)
        {
            this.topElements[i].SetActive(false);
        }
    }

    /// <summary>
    /// Relies on child order: labels 0, 1 and 2 are the name, rank and race/time, sprite 0 is the
    /// row background and sprite 1 the team marker.
    /// </summary>
    private void ShowRow(GameObject gameobject, LeaderboardEntry entry, bool isTeamFree, long teamId, long userId)
    {
        if (gameobject != null)
        {
            gameobject.SetActive(true);
            UILabel[] labels = gameobject.GetComponentsInChildren<UILabel>();
            UILabel label1 = labels[0];

            if (label1 != null)
            {
                label1.text = entry.Name;
            }

            UILabel label2 = labels[1];

            if (label2 != null)
            {
                Color textColor = Color.white;

                if (entry.Rank == 1)
                {
                    textColor = goldColor;
                }
                else if (entry.Rank > 1 && entry.Rank <= 5)
                {
                    textColor = greenColor;
                }
                else if (entry.Rank >= 6 && entry.Rank <= 25)
                {
                    textColor = blueColor;
                }

                label2.text = entry.Rank.ToString();
                label2.color = textColor;
            }

            UILabel label3 = labels[2];

            if (label3 != null)
            {
                // The time is shown in seconds with three decimals, e.g. race 2 at 65432 ms gives
                // "2 | 65.432".
                label3.text = entry.Race.ToString() + " | " + (entry.TimeInMillis / 1000f).ToString("0.000");
            }

            UISprite[] sprites = gameobject.GetComponentsInChildren<UISprite>();

            // The team marker is hidden for players outside the user's team, or for everyone when
            // the user has no team.
            if (isTeamFree || entry.TeamId != teamId)
            {
                UIRectVisibilityHelper.SetVisibility(
                    sprites[1], false, false);
            }

            // The user's own row hides the marker, turns the background green and makes the rank
            // white, overriding its rank color.
            if (entry.UserId == userId)
            {
                UIRectVisibilityHelper.SetVisibility(
                    sprites[1], false, false);
                sprites[0].color = greenColor;
                if (label2 != null)
                {
                    label2.color = Color.white;
                }
            }
        }
    }
}
