/*
 * Unity component that, on Awake, installs the Android API binding and connects UnityDependency to
 * the engine. It forwards scene change, load and unload events, and it exposes scene queries and
 * JSON serialization as delegates. Each Scene is converted to a SceneCompat snapshot before it is
 * passed on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TapjoyUnity.Internal.UnityCompat;

namespace TapjoyUnity.Internal
{
    public class TapjoyUnityInit : MonoBehaviour
    {
        private void Awake()
        {
            ApiBindingAndroid.Install();

            // The handlers are lambdas and are not removed here, so each instance that runs Awake
            // adds its own set of forwards.
            SceneManager.activeSceneChanged +=
                (oldScene, newScene) => UnityDependency.OnActiveSceneChanged(Wrap(oldScene), Wrap(newScene));
            // LoadSceneMode is passed as its int value.
            SceneManager.sceneLoaded += (scene, mode) => UnityDependency.OnSceneLoaded(Wrap(scene), (int)mode);
            SceneManager.sceneUnloaded += scene => UnityDependency.OnSceneUnloaded(Wrap(scene));
            
            UnityDependency.GetActiveScene = () => Wrap(SceneManager.GetActiveScene());
            UnityDependency.GetSceneAt = index => Wrap(SceneManager.GetSceneAt(index));
            UnityDependency.sceneCount = () => SceneManager.sceneCount;
            
            UnityDependency.ToJson = JsonUtility.ToJson;
        }

        /// <summary>
        /// Copies validity, build index, name and path next to the Scene itself, so receivers can
        /// read them without the Scene API.
        /// </summary>
        private static SceneCompat Wrap(Scene scene)
        {
            return new SceneCompat(
                scene,
                scene.IsValid(),
                scene.buildIndex,
                scene.name,
                scene.path);
        }
    }
}
