using EVTELIX.Client.Thrift.Model;

// A local notification waiting to be shown: Start is the server timestamp it was set at, Delay in seconds.
public class NotificationInfo
{
    public int Id;
    public int Start;
    public int Delay;

    public NotificationInfo()
    {
    }

    public NotificationInfo(NotificationInfoData data)
    {
        Id = data.Id;
        Start = data.Start;
        Delay = data.Delay;
    }

    public NotificationInfoData GetThriftData()
    {
        return new NotificationInfoData
        {
            Id = Id,
            Start = Start,
            Delay = Delay
        };
    }
}
