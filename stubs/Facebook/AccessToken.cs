// Stand-in for the Facebook SDK's AccessToken: there is no current one, as nobody is signed in.
namespace Facebook.Unity
{
    public class AccessToken
    {
        public static AccessToken CurrentAccessToken
        {
            get { return null; }
        }

        public string TokenString { get; private set; }

        public string UserId { get; private set; }
    }
}
