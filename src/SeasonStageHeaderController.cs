/*
 * Shows a season stage header with the league icon, background color and name, plus the player's
 * rank and group when they are given. A null league stands for the qualification stage: the icon
 * is still looked up, the name is hidden and the qualification color is used. The player block
 * stays hidden from Awake until Init receives a player entry.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using UnityEngine.UI;
using Entry = EVTELIX.Network.Thrift.Model.LeaderboardEntry;

[DisallowMultipleComponent]
public class SeasonStageHeaderController : MonoBehaviour
{
    [Inject]
    private SpriteManager spriteManager;
    [Inject]
    private SeasonManager seasonManager;
    
    [SerializeField]
    private Color qualificationColor;
    [SerializeField]
    private Color[] leagueColors;

    [SerializeField]
    private Image leagueIconImage;
    [SerializeField]
    private Image leagueIconBackgroundImage;
    [SerializeField]
    private GameObject leagueNameRoot;
    [SerializeField]
    private Text leagueNameText;
    [SerializeField]
    private GameObject playerRoot;
    [SerializeField]
    private Text playerRankText;
    [SerializeField]
    private GameObject playerGroupRoot;
    [SerializeField]
    private Text playerGroupText;

    private void Awake()
    {
        DependencyInjector.Inject(this);

        this.playerRoot.SetActive(false);
    }

    public void Init(SeasonLeague? leagueOrQualification, Entry playerEntry = null, SeasonGroup playerGroup = null)
    {
        this.leagueIconImage.sprite = spriteManager.GetSeasonLeagueOrQualificationIcon(leagueOrQualification);
        this.leagueIconBackgroundImage.color = GetLeagueOrQualificationColor(leagueOrQualification);

        this.leagueNameRoot.SetActive(leagueOrQualification != null);
        if (leagueOrQualification != null)
        {
            this.leagueNameText.text = this.seasonManager.GetLeagueName(leagueOrQualification);
        }

        // Returns early when there is no player entry, so the rank and group fields keep whatever
        // they showed last.
        this.playerRoot.SetActive(playerEntry != null);
        if (!this.playerRoot.activeSelf)
        {
            return;
        }

        this.playerRankText.text = playerEntry != null && playerEntry.__isset.rank ? playerEntry.Rank.ToString() : string.Empty;

        // The group line is shown only when the group number is set, and its text is the localized
        // label in upper case.
        this.playerGroupRoot.SetActive(playerGroup != null && playerGroup.__isset.groupNumber);
        if (this.playerGroupRoot.activeSelf && playerGroup != null)
        {
            this.playerGroupText.text = "labelSeasonGroup".Localize(playerGroup.GroupNumber).ToUpper();
        }
    }

    /// <summary>
    /// The league's integer value is used as an index into leagueColors, so the array needs an
    /// element for every league value. Otherwise the indexing throws.
    /// </summary>
    public Color GetLeagueOrQualificationColor(SeasonLeague? leagueOrQualification) 
    {
        return leagueOrQualification != null ? this.leagueColors[(int)leagueOrQualification] : this.qualificationColor;
    }
}
