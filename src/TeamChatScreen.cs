/*
 * Shows the team chat. On start it refreshes the player's team, then the chat, and draws the
 * messages into rows cloned from a template. Input stays locked from OnAwake until the first chat
 * refresh, or until the team load finds no team, in which case the screen goes back. Update polls
 * for refreshes while input is enabled and leaves the screen once the player is no longer in a
 * team. Sending a message locks input again until its refresh callback runs.
 */
using System.Collections.Generic;
using EVTELIX;
using UnityEngine;
using UnityEngine.UI;

public class TeamChatScreen : ScreenController
{
	[Inject]
	private TeamsManager teamsManager;

	[SerializeField]
	private Transform chatContentTransform;

	[SerializeField]
	private GameObject loadingGO;
	[SerializeField]
	private GameObject infoGO;
	[SerializeField]
	private TeamBasicInfo teamBasicInfo;
	[SerializeField]
	private InputField inputField;

    private GameObject messagePrefab;

	private UIManager.InputLock inputLock;

    protected override void OnAwake()
    {
	    // Released by the first OnChatRefresh, or by TeamLoaded when the player is not in a
	    // team.
	    this.inputLock = this.uiManager.LockInput();

        // The first child is kept as the row template and moved under the screen itself, so
        // DestroyChildren below does not destroy it. Because it is inactive, its clones start
        // inactive too.
        messagePrefab = chatContentTransform.GetChild(0).gameObject;
        messagePrefab.SetActive(false);
        messagePrefab.transform.SetParent(transform);

        chatContentTransform.DestroyChildren();

        loadingGO.SetActive(true);
        infoGO.SetActive(false);
    }

    protected override void OnStart()
    {
	    TryRefreshChat();
    }
	
    void TryRefreshChat()
    {
	    settings.Profile.TeamChat.TryRefreshTeam(settings.Profile, this.teamsManager, TeamLoaded);
    }

    private void TeamLoaded()
    {
        if (settings.Profile.IsInTeam)
        {
            loadingGO.SetActive(false);
            infoGO.SetActive(true);
			
            teamBasicInfo.Init(settings.Profile.TeamChat.Team);

            settings.Profile.TeamChat.TryRefreshChat(teamsManager, OnChatRefresh);
        }
        else
        {
            if (this.inputLock != null)
            {
                this.inputLock.Unlock();
                this.inputLock = null;
            }

            OnBackPressed();
        }
    }

	void OnChatRefresh(bool changed)
	{
		if (this.inputLock != null)
		{
			this.inputLock.Unlock();
			this.inputLock = null;
		}

		if (!settings.Profile.IsInTeam)
		{
			return;
		}

		var chat = settings.Profile.TeamChat;

		List<TeamChatEntry> messages = chat.GetMessages(true);

		// Skips the rebuild when nothing changed and the row count already matches the message
		// count.
		if (!changed && chatContentTransform.childCount == messages.Count)
		{	
			return;
		}

		bool iAmLeader = chat.TeamLeaderId == settings.Profile.Id;

		// Existing rows are reused by index and only missing ones are created. Rows past the
		// message count are hidden rather than destroyed, so a later refresh can reuse them.
		for (int i = 0; i < messages.Count; i++)
		{
			var message = messages[i];

			GameObject messageGO;

			if (i < chatContentTransform.childCount)
			{
				messageGO = chatContentTransform.GetChild(i).gameObject;
			}
			else
			{
				messageGO = this.messagePrefab.Instantiate(this.chatContentTransform);
			}

            messageGO.SetActive(true);
			var chatMessage = messageGO.GetComponent<TeamChatMessage>();
			chatMessage.Init(message, settings.Profile.Id == message.UserId, chat.TeamLeaderId == message.UserId, iAmLeader);
		}

		for (int i = messages.Count; i < chatContentTransform.childCount; i++)
		{
			chatContentTransform.GetChild(i).gameObject.SetActive(false);
		}
	}

	void Update()
    {
        // Nothing is polled while UI input is disabled.
        if (!uiManager.IsInputEnabled)
        {
            return;
        }

        if (settings.Profile.IsInTeam)
        {
            if (settings.Profile.TeamChat.ShouldRefresh())
            {
	            TryRefreshChat();
            }
	        inputField.ForceLabelUpdate();
        }
        else if (Shown)
        {
            OnBackPressed();
        }
    }

    public void SendChatMessage()
	{
        string messageText = inputField.text;
        if (string.IsNullOrEmpty(messageText) || !settings.Profile.IsInTeam)
	        return;
		
	    // Released by OnChatRefresh when the send callback runs.
	    this.inputLock = this.uiManager.LockInput();

	    settings.Profile.TeamChat.TrySendMessage(messageText, teamsManager,
		    delegate(bool changed)
		    {
			    inputField.text = string.Empty;

			    OnChatRefresh(changed);
		    });
	}
}
