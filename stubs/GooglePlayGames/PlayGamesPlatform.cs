// Stand-in for Google Play Games' PlayGamesPlatform: activating it signs nobody in.
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;

        public static void Activate()
        {
            Debug.Log("PlayGamesPlatform.Activate: not signed in");
        }
    }
}
