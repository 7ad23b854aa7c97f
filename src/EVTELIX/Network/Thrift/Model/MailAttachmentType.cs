/*
 * One mail attachment kind, STORED_RACE, which takes the value 0.
 */
namespace EVTELIX.Network.Thrift.Model
{
    public enum MailAttachmentType
    {
        STORED_RACE,
    }
}
