// Stand-in for the Tapdaq SDK's TDAdEvent, what an ad callback is told.
namespace Tapdaq
{
    public class TDAdEvent
    {
        public string adType;
        public string message;
        public string tag;

        public TDAdEvent(string adType, string message, string tag)
        {
            this.adType = adType;
            this.message = message;
            this.tag = tag;
        }
    }
}
