// Stand-in for the Tapsell SDK's TapsellError, a failed ad request.
namespace TapsellSDK
{
    public class TapsellError
    {
    }
}
