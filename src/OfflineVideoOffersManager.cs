/// <summary>
/// Offline mode offers the videos, but has no ad to show: an activated offer answers that no video
/// ad is available, and no reward is given.
/// </summary>
public class OfflineVideoOffersManager : VideoOffersManager
{
    public override bool IsSupported()
    {
        return true;
    }
}
