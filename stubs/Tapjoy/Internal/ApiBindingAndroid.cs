// Stand-in for the Tapjoy SDK's Android binding: there is no Android side to install.
namespace TapjoyUnity.Internal
{
    public static class ApiBindingAndroid
    {
        public static void Install()
        {
        }
    }
}
