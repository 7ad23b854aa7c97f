/*
 * Builds a chat line from one of three sources. The sources are saved StateData-style data, a
 * TeamChatMessage from the network, or a system Ticker. GetThriftData turns the line back into
 * TeamChatEntryData. Feeding that result to the first constructor restores the same values.
 */
using System.Linq;
using EVTELIX.Client.Thrift.Model;

namespace EVTELIX
{
    // One line of the team chat: a member's message or a system notice made from a ticker.
    public class TeamChatEntry
    {
        public long UserId { get; private set; }
        public string Username { get; private set; }
        public bool HiddenProfile { get; private set; }
        public string MessageText { get; private set; }
        public int Timestamp { get; private set; }
        public bool IsSystemMessage { get; private set; }

        public TeamChatEntry(TeamChatEntryData data)
        {
            UserId = data.UserId;
            Username = data.Username;
            HiddenProfile = data.HiddenProfile;
            MessageText = data.MessageText;
            Timestamp = data.Timestamp;
            IsSystemMessage = data.IsSystemMessage;
        }

        /// <summary>
        /// Maps Message to MessageText and TimeCreated to Timestamp. IsSystemMessage keeps its
        /// default of false.
        /// </summary>
        public TeamChatEntry(EVTELIX.Network.Thrift.Model.TeamChatMessage message)
        {
            UserId = message.UserId;
            Username = message.Username;
            HiddenProfile = message.HiddenProfile;
            MessageText = message.Message;
            Timestamp = message.TimeCreated;
        }

        /// <summary>
        /// A ticker has no sender, so UserId, Username and HiddenProfile keep their defaults of 0,
        /// null and false.
        /// </summary>
        public TeamChatEntry(EVTELIX.Network.Thrift.Model.Ticker ticker)
        {
            // The enum name of the ticker type is the localization key. Any parameters are passed
            // to Localize as an array; with none, the key is localized alone.
            var key = ticker.Type.ToString();
            MessageText = ticker.Parameters != null && ticker.Parameters.Count > 0 ? key.Localize(ticker.Parameters.ToArray()) : key.Localize();
            Timestamp = ticker.TimeCreated;
            IsSystemMessage = true;
        }

        /// <summary>
        /// Builds a new TeamChatEntryData on every call, so callers can change the result without
        /// touching this entry.
        /// </summary>
        public TeamChatEntryData GetThriftData()
        {
            return new TeamChatEntryData
            {
                UserId = UserId,
                Username = Username,
                HiddenProfile = HiddenProfile,
                MessageText = MessageText,
                Timestamp = Timestamp,
                IsSystemMessage = IsSystemMessage
            };
        }
    }
}
