/*
 * Keeps a team's chat feed in three lists: displayed messages, pending new entries, and tickers
 * whose creation time is still in the future. Responses fetched through TeamsManager go to Update,
 * which stores the signed session, queues messages and sorts notifications by timestamp against
 * the server time. CheckFutureTickers later moves tickers that have come due into the pending
 * list. AppendNewMessages merges pending entries into the displayed list, sorts them by timestamp
 * and trims the oldest past the configured limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using UnityEngine;

namespace EVTELIX
{
    public class TeamChat
    {
        private readonly Settings settings;
        /// <summary>
        /// Tickers with TimeCreated later than the server time; they are held back until that time
        /// passes.
        /// </summary>
        private readonly List<EVTELIX.Network.Thrift.Model.Ticker> futureTickers = new List<EVTELIX.Network.Thrift.Model.Ticker>(0);

        /// <summary>
        /// Entries already merged for display, kept in timestamp order by AppendNewMessages.
        /// </summary>
        private List<TeamChatEntry> messages = new List<TeamChatEntry>(0);
        /// <summary>
        /// Entries received but not yet merged, including tickers that have come due.
        /// </summary>
        private List<TeamChatEntry> newMessages = new List<TeamChatEntry>(0);
        private Team team;
        /// <summary>
        /// Taken from the decoded session; 0 or less means no team is known.
        /// </summary>
        private long teamId;
        /// <summary>
        /// Holds Time.time in whole seconds, taken when the last chat request started. It is
        /// compared only against Time.time, not against server time.
        /// </summary>
        private int lastUpdateUtcTimestamp;
        /// <summary>
        /// Pending entries that are not system messages, which is the unread count shown to
        /// callers.
        /// </summary>
        private int newMessagesCountWithoutTickers;

        public TeamChat(Settings settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Restores lists and ids from saved data, but not the session, signature or Team. Due
        /// tickers are moved into the pending list right away.
        /// </summary>
        public TeamChat(Settings settings, TeamChatData teamChatData)
        {

            this.settings = settings;
            LatestMessageId = teamChatData.LatestMessageId;
            LatestNotificationId = teamChatData.LatestNotificationId;
            messages = teamChatData.Messages.Select(a => new TeamChatEntry(a)).ToList();
            newMessages = teamChatData.NewMessages.Select(a => new TeamChatEntry(a)).ToList();
            teamId = teamChatData.TeamId;
            futureTickers = teamChatData.FutureTickers;
            CheckFutureTickers();
        }

        public byte[] Session { get; private set; }
        public byte[] SessionSignature { get; private set; }
        public int LatestMessageId { get; private set; }
        public int LatestNotificationId { get; private set; }
        /// <summary>
        /// The getter first moves due tickers into the pending list, so reading it can change that
        /// list.
        /// </summary>
        public int NewMessagesCount { get { CheckFutureTickers(); return newMessagesCountWithoutTickers; } }

        /// <summary>
        /// When a team id is known and the cached Team has a different id, the cache is dropped and
        /// null is returned, so TryRefreshTeam will fetch it again.
        /// </summary>
        public Team Team
        {
            get
            {
                if (teamId <= 0)
                {
                    return team;
                }
                if (team != null && team.Id != teamId)
                {
                    team = null;
                }

                return team;
            }
        }

        /// <summary>
        /// Returns the user id of the first LEADER found in any event that has its members set, or
        /// 0 when there is no team, no events or no leader.
        /// </summary>
        public long TeamLeaderId
        {
            get
            {
                if (Team == null || Team.EventMembers == null) { return 0; }
                foreach (TeamEventFullInfo eventFullInfo in Team.EventMembers)
                {
                    if(!eventFullInfo.__isset.members) { continue; }
                    foreach (TeamEventMemberFullInfo memberFullInfo in eventFullInfo.Members)
                    {
                        if (memberFullInfo.Member.TeamPosition == TeamPosition.LEADER)
                        {
                            return memberFullInfo.Member.UserId;
                        }
                    }
                }
                return 0;
            }
        }

        public TeamChatData GetThriftData()
        {
            return new TeamChatData
            {
                LatestMessageId = LatestMessageId,
                LatestNotificationId = LatestNotificationId,
                Messages = messages.Select(a => a.GetThriftData()).ToList(),
                NewMessages = newMessages.Select(a => a.GetThriftData()).ToList(),
                FutureTickers = futureTickers
            };
        }

        /// <summary>
        /// System entries such as tickers are excluded. For example, two chat messages and one
        /// ticker give a count of 2.
        /// </summary>
        private void UpdateNewMessagesCount()
        {
            newMessagesCountWithoutTickers = 0;
            foreach (TeamChatEntry chatEntry in newMessages)
            {
                if (!chatEntry.IsSystemMessage)
                {
                    newMessagesCountWithoutTickers++;
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later merges.
        /// </summary>
        public List<TeamChatEntry> GetMessages(bool appendNewMessages = false)
        {
            if (appendNewMessages)
            {
                AppendNewMessages();
            }
            return messages;
        }

        /// <summary>
        /// Resets everything for leaving a team or switching to another, including the refresh
        /// throttle, so the next ShouldRefresh check returns true.
        /// </summary>
        public void Clear()
        {
            ClearSession();
            messages.Clear();
            newMessages.Clear();
            newMessagesCountWithoutTickers = 0;
            futureTickers.Clear();
            teamId = 0;
            team = null;
            lastUpdateUtcTimestamp = 0;
            LatestMessageId = 0;
            LatestNotificationId = 0;
        }

        public void ClearSession()
        {
            Session = null;
            SessionSignature = null;
        }

        /// <summary>
        /// For example, with an interval of 30, a last request at 100 and Time.time at 131, 131 -
        /// 100 = 31 &gt; 30 gives true.
        /// </summary>
        public bool ShouldRefresh()
        {
            return Time.time - lastUpdateUtcTimestamp > settings.Config.TeamConfig.ChatRefreshIntervalInSeconds;
        }

        public bool ShouldRefreshNotOnChatScreen()
        {
            return Time.time - lastUpdateUtcTimestamp > settings.Config.TeamConfig.ChatRefreshIntervalInSecondsWhileOnMap;
        }

        /// <summary>
        /// Decodes the session only to read its team id. If that differs from a known team, all
        /// chat state is cleared before the new data is stored. Messages always go to the pending
        /// list. A notification with TimeCreated 1000 while server time is 990 waits in
        /// futureTickers; one at 990 or earlier is queued at once.
        /// </summary>
        private void Update(TeamChatResponse response)
        {
            TeamChatSession session = Serialization.ReadCompactThrift<TeamChatSession>(response.Session);
            if (teamId > 0 && teamId != session.TeamId)
            {
                Clear();
            }
            teamId = session.TeamId;
            Session = response.Session;
            SessionSignature = response.SessionSignature;

            LatestMessageId = response.LatestMessageId;
            LatestNotificationId = response.LatestNotificationId;
            if (response.__isset.messages && response.Messages.Count > 0)
            {
                List<EVTELIX.Network.Thrift.Model.TeamChatMessage> messages = response.Messages;
                for (int i = 0; i < messages.Count; i++)
                {
                    newMessages.Add(new TeamChatEntry(messages[i]));
                }
            }
            int currentServerTimestamp = settings.CurrentServerTimestamp;
            if (response.__isset.notifications && response.Notifications.Count > 0)
            {
                List<EVTELIX.Network.Thrift.Model.Ticker> notifications = response.Notifications;
                for (int i = 0; i < notifications.Count; i++)
                {
                    if (notifications[i].TimeCreated > currentServerTimestamp)
                    {
                        futureTickers.Add(notifications[i]);
                    }
                    else
                    {
                        newMessages.Add(new TeamChatEntry(notifications[i]));
                    }
                }
            }

            CheckFutureTickers();
        }

        /// <summary>
        /// Due tickers are collected first so that they are merged too. For example, with a limit
        /// of 128 and 130 entries after sorting, the first 2 (oldest) are removed. List.Sort is
        /// unstable, so entries with equal timestamps may change order.
        /// </summary>
        private void AppendNewMessages()
        {
            CheckFutureTickers();
            messages.AddRange(newMessages);
            newMessages.Clear();
            newMessagesCountWithoutTickers = 0;
            messages.Sort((m1, m2) => m1.Timestamp.CompareTo(m2.Timestamp));
            int maxMessages = GetChatMessagesLimit();
            if (messages.Count > maxMessages)
            {
                messages.RemoveRange(0, messages.Count - maxMessages);
            }
        }

        /// <summary>
        /// After RemoveAt, i is decremented so the element shifted into slot i is not skipped. The
        /// unread count is recomputed even if nothing moved.
        /// </summary>
        private void CheckFutureTickers()
        {
            int currentServerTimestamp = settings.CurrentServerTimestamp;
            for (int i = 0; i < futureTickers.Count; i++)
            {
                EVTELIX.Network.Thrift.Model.Ticker ticker = futureTickers[i];
                if (ticker.TimeCreated > currentServerTimestamp)
                {
                    continue;
                }
                TeamChatEntry teamChatEntry = new TeamChatEntry(ticker);
                newMessages.Add(teamChatEntry);
                futureTickers.RemoveAt(i);
                i--;
            }
            UpdateNewMessagesCount();
        }

        /// <summary>
        /// Falls back to 128 when there is no team config or the limit is not set.
        /// </summary>
        private int GetChatMessagesLimit()
        {
            TeamConfig teamConfig = settings.Config.TeamConfig;
            return teamConfig != null && teamConfig.__isset.chatMessageLimit ? teamConfig.ChatMessageLimit : 128;
        }

        /// <summary>
        /// Calls onRefresh immediately if the profile is not in a team or a matching Team is
        /// cached. Otherwise it fetches the team, caches it on success, and calls onRefresh on both
        /// success and error.
        /// </summary>
        public void TryRefreshTeam(Profile profile, TeamsManager teamsManager, Action onRefresh)
        {
            if (!profile.IsInTeam || Team != null)
            {
                onRefresh.Fire();
                return;
            }
            teamsManager.GetTeam(profile.TeamId, delegate(Team t)
            {
                team = t;
                onRefresh.Fire();
            }, delegate
            {
                onRefresh.Fire();
                return false;
            });
        }

        /// <summary>
        /// If the profile is not in a team, this reports false at once. The throttle time is set
        /// before the request, so a failed request also delays the next refresh. The error callback
        /// reports true.
        /// </summary>
        public void TryRefreshChat(TeamsManager teamsManager, Action<bool> onRefresh = null)
        {
            if (!settings.Profile.IsInTeam)
            {
                onRefresh.Fire(false);
                return;
            }
            lastUpdateUtcTimestamp = (int)(Time.time);
            teamsManager.TeamChatGet(this, delegate (TeamChatResponse response)
            {
                // Computed before Update overwrites LatestMessageId; a response without that field
                // counts as no change.
                bool willUpdateMessages = response.__isset.latestMessageId && response.LatestMessageId != LatestMessageId;
                Update(response);
                onRefresh.Fire(willUpdateMessages);
            }, delegate
            {
                onRefresh.Fire(true);
            });
        }

        /// <summary>
        /// Success and failure both report true to the callback; only success updates the chat
        /// state.
        /// </summary>
        public void TrySendMessage(string messageText, TeamsManager teamsManager, Action<bool> onRefresh)
        {
            teamsManager.TeamChatSend(messageText, this, delegate (TeamChatResponse response)
            {
                Update(response);
                onRefresh.Fire(true);
            }, delegate
            {
                onRefresh.Fire(true);
            });
        }
    }
}
