/*
 * Fills one chat row from a team chat entry and opens the sender's short profile when pressed.
 * Init uses the entry and the viewer's role to decide which icons, texts and tint are shown. It
 * also stores whether the profile may be opened, and OpenProfile checks that value later.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamChatMessage : MonoBehaviour
{
    [SerializeField]
    private GameObject leaderIconGO;

    [SerializeField]
    private Text senderNameText;
	[SerializeField]
	private Text[] messageTexts;
    [SerializeField]
    private Text dateTimeText;

    [SerializeField]
    private GameObject iconUser;
    [SerializeField]
    private GameObject iconUserHiddenProfile;
    [SerializeField]
    private GameObject iconSystem;

    [SerializeField]
    private Image[] backgroundImages;

    [Inject]
    private TickersManager tickersManager;
    [Inject]
    private UIManager uiManager;
    [Inject]
    private ShortProfileManager shortProfileManager;

	[SerializeField]
	private GameObject profileButtonGO;

    private EVTELIX.TeamChatEntry chatEntry;
    private bool profileAvailable;

    private void Awake()
    {
        // Rows are instantiated at runtime, so injection happens here to give each row its
        // managers.
        DependencyInjector.Inject(this);
    }

    public void Init(EVTELIX.TeamChatEntry entry, bool me, bool leader, bool iAmLeader)
    {
        this.chatEntry = entry;

		this.profileButtonGO.SetActive(!this.chatEntry.IsSystemMessage);

	    // A hidden profile still opens for the sender and for the team leader. The hidden-profile
	    // icon below is shown exactly when this is false.
	    this.profileAvailable = !this.chatEntry.HiddenProfile || me || iAmLeader;

        leaderIconGO.SetActive(leader);

        this.senderNameText.text = entry.Username;
	    // Every message Text component gets the same text.
	    foreach (var text in this.messageTexts)
	    {
		    text.text = entry.MessageText;
	    }
		
        var messageDate = DateUtils.FromUnixTimestamp(entry.Timestamp);
        // Shown in local time as day.month.year, with hours:minutes:seconds on a second line.
        dateTimeText.text = messageDate.ToLocalTime().ToString("dd'.'MM'.'yyyy\nHH':'mm':'ss");

        this.iconUser.SetActive(!entry.IsSystemMessage);
        this.iconUserHiddenProfile.SetActive(entry.HiddenProfile && !me && !iAmLeader);
        this.iconSystem.SetActive(entry.IsSystemMessage);
	    foreach (var image in this.backgroundImages)
	    {
		    // System messages get a grey, more transparent tint, and player messages get a blue
		    // one.
		    image.color = entry.IsSystemMessage ? new Color(0.5f, 0.5f, 0.5f, .25f) : new Color(0.02f, 0.31f, 0.45f, .45f);
	    }
    }

    public void OpenProfile()
    {
        if (this.chatEntry.IsSystemMessage)
            return;

        if (!profileAvailable)
        {
            tickersManager.ShowMessage("labelTickerProfileHidden");
            return;
        }

        // The callback passed here shows the same hidden-profile ticker as the check above.
        shortProfileManager.ShowProfileScreen(this.chatEntry.UserId, () => { tickersManager.ShowMessage("labelTickerProfileHidden"); });
    }
}
