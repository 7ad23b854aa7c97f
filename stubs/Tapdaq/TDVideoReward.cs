// Stand-in for the Tapdaq SDK's TDVideoReward, a validated reward (never given here).
namespace Tapdaq
{
    public class TDVideoReward
    {
        public string EventId;
    }
}
