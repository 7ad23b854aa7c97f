// Stand-in for the Tapsell SDK's TapsellShowOptions, how an ad is to be shown.
namespace TapsellSDK
{
    public class TapsellShowOptions
    {
        public const int ROTATION_UNLOCKED = 3;

        public bool backDisabled;
        public bool immersiveMode;
        public int rotationMode;
        public bool showDialog;
    }
}
