// Stand-in for the Tapjoy SDK's SceneCompat, a copy of a scene's facts.
using UnityEngine.SceneManagement;

namespace TapjoyUnity.Internal.UnityCompat
{
    /// <summary>
    /// Holds a scene with its validity, build index, name, path.
    /// </summary>
    public class SceneCompat
    {
        public readonly Scene scene;
        public readonly bool isValid;
        public readonly int buildIndex;
        public readonly string name;
        public readonly string path;

        public SceneCompat(Scene scene, bool isValid, int buildIndex, string name, string path)
        {
            this.scene = scene;
            this.isValid = isValid;
            this.buildIndex = buildIndex;
            this.name = name;
            this.path = path;
        }
    }
}
