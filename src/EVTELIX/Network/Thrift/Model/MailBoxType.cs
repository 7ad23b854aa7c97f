/*
 * Two mailbox kinds: INBOX at 0 and SENT_ITEMS at 1.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum MailBoxType
    {
        INBOX,
        SENT_ITEMS,
    }
}
