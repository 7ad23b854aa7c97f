/*
 * Sample runtime callbacks that report an empty user id.
 */
namespace TapjoyUnity
{
    public class TapjoyCallbacksSample : TapjoyRuntimeCallbacks
    {
        public override string GetFyberUserId()
        {
            return string.Empty;
        }
    }
}
