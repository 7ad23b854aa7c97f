// Stand-in for the Tapjoy SDK's UnityDependency, the engine hooks it is handed; the stand-in does nothing with scene changes.
using System;

namespace TapjoyUnity.Internal.UnityCompat
{
    public static class UnityDependency
    {
        public static Func<SceneCompat> GetActiveScene;
        public static Func<int, SceneCompat> GetSceneAt;
        public static Func<int> sceneCount;
        public static Func<object, string> ToJson;

        public static void OnActiveSceneChanged(SceneCompat oldScene, SceneCompat newScene)
        {
        }

        public static void OnSceneLoaded(SceneCompat scene, int mode)
        {
        }

        public static void OnSceneUnloaded(SceneCompat scene)
        {
        }
    }
}
