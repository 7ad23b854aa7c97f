// Stand-in for the Tapjoy SDK's TapjoyRuntimeCallbacks, the base a game derives its callbacks from.
namespace TapjoyUnity
{
    public abstract class TapjoyRuntimeCallbacks
    {
        public virtual string GetFyberUserId()
        {
            return null;
        }
    }
}
