// Stand-in for the Tapjoy SDK's TJPlacement: a request succeeds, but no content is ever available.
using System;

namespace TapjoyUnity
{
    public class TJPlacement
    {
        public static event Action<TJPlacement> OnRequestSuccess;
        public static event Action<TJPlacement, string> OnRequestFailure;
        public static event Action<TJPlacement> OnContentDismiss;
        public static event Action<TJPlacement, string> OnVideoError;

        private readonly string name;

        private TJPlacement(string name)
        {
            this.name = name;
        }

        public static TJPlacement CreatePlacement(string name)
        {
            return new TJPlacement(name);
        }

        public string GetName()
        {
            return name;
        }

        public void RequestContent()
        {
            // OnRequestSuccess is raised synchronously inside RequestContent, whereas Tapjoy
            // raises it only after its content request completes.
            if (OnRequestSuccess != null)
                OnRequestSuccess(this);
        }

        public bool IsContentAvailable()
        {
            return false;
        }

        public void ShowContent()
        {
        }
    }
}
