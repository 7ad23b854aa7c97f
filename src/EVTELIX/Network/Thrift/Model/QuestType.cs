/*
 * A single quest kind, EVENT_QUEST, set to 1, so 0 is unnamed.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum QuestType
    {
        EVENT_QUEST = 1,
    }
}
