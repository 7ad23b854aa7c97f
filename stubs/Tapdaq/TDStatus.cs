// Stand-in for the Tapdaq SDK's TDStatus, a consent answer.
namespace Tapdaq
{
    public enum TDStatus
    {
        FALSE,
        TRUE
    }
}
