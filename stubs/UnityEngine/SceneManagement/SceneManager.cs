// Stand-in for UnityEngine.SceneManagement's SceneManager (the engine can't be had here).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public static class SceneManager
    {
        internal sealed class SceneData
        {
            public int Handle;
            public string Name;
            public int BuildIndex;
            public bool Loaded;
        }

        sealed class PendingLoad
        {
            public string Name;
            public LoadSceneMode Mode;
            public AsyncOperation Operation;
        }

        internal const int DontDestroyOnLoadHandle = -1;

        public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();

        static readonly List<SceneData> s_Scenes = new List<SceneData>();
        static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();
        static int s_NextHandle;
        static SceneData s_Active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static int ActiveHandle { get { return Active().Handle; } }

        static SceneData Active()
        {
            if (s_Active == null)
            {
                // On first use, the scene that is active from the start is made here with an empty
                // name and build index 0, not read from any scene file as in Unity.
                s_Active = new SceneData { Handle = ++s_NextHandle, Name = "", BuildIndex = 0, Loaded = true };
                s_Scenes.Add(s_Active);
            }
            return s_Active;
        }

        internal static Scene SceneByHandle(int handle)
        {
            if (handle == DontDestroyOnLoadHandle) return new Scene(new SceneData { Handle = handle, Name = "DontDestroyOnLoad", BuildIndex = -1, Loaded = true });
            return new Scene(s_Scenes.Find(s => s.Handle == handle));
        }

        internal static void ResetState()
        {
            s_Scenes.Clear();
            s_Pending.Clear();
            s_Active = null;
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
        }

        public static int sceneCount { get { Active(); return s_Scenes.Count; } }
        public static int sceneCountInBuildSettings { get { return SceneBuilders.Count; } }

        public static Scene GetActiveScene() { return new Scene(Active()); }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid()) return false;
            Scene old = GetActiveScene();
            s_Active = scene.m_Data;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }

        public static Scene GetSceneAt(int index) { Active(); return new Scene(s_Scenes[index]); }

        public static Scene GetSceneByName(string name) { return new Scene(s_Scenes.Find(s => s.Name == name)); }

        public static Scene GetSceneByBuildIndex(int buildIndex) { return new Scene(s_Scenes.Find(s => s.BuildIndex == buildIndex)); }

        static int BuildIndexOf(string name)
        {
            int i = 0;
            foreach (string key in SceneBuilders.Keys)
            {
                if (key == name) return i;
                i++;
            }
            return -1;
        }

        static string NameOf(int buildIndex)
        {
            int i = 0;
            foreach (string key in SceneBuilders.Keys)
                if (i++ == buildIndex) return key;
            return null;
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            string name = NameOf(sceneBuildIndex);
            if (name == null)
            {
                Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex);
                return;
            }
            LoadScene(name, mode);
        }

        /// <summary>
        /// The scene's builder runs and sceneLoaded fires before this call returns, while Unity
        /// only starts the load here and finishes it in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Load(sceneName, mode); }

        static bool Load(string sceneName, LoadSceneMode mode)
        {
            Action builder;
            if (sceneName == null || !SceneBuilders.TryGetValue(sceneName, out builder))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return false;
            }
            SceneData old = Active();
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in EngineLoop.RootObjects())
                    if (go.m_SceneHandle != DontDestroyOnLoadHandle) EngineLoop.DestroyNow(go);
                List<SceneData> unloaded = new List<SceneData>(s_Scenes);
                s_Scenes.Clear();
                foreach (SceneData s in unloaded)
                {
                    s.Loaded = false;
                    sceneUnloaded?.Invoke(new Scene(s));
                }
            }
            SceneData data = new SceneData { Handle = ++s_NextHandle, Name = sceneName, BuildIndex = BuildIndexOf(sceneName), Loaded = true };
            s_Scenes.Add(data);
            SceneData keep = s_Active;
            s_Active = data;
            if (mode == LoadSceneMode.Single) Time.s_LevelLoadTime = Time.s_Time;
            try
            {
                builder();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            if (mode == LoadSceneMode.Additive) s_Active = keep;
            sceneLoaded?.Invoke(new Scene(data), mode);
            if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(new Scene(old), new Scene(data));
            return true;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (sceneName == null || !SceneBuilders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            s_Pending.Add(new PendingLoad { Name = sceneName, Mode = mode, Operation = op });
            return op;
        }

        internal static void ProcessAsyncLoads()
        {
            foreach (PendingLoad p in s_Pending.ToArray())
            {
                if (!p.Operation.allowSceneActivation)
                {
                    p.Operation.SetProgress(0.9f);
                    continue;
                }
                s_Pending.Remove(p);
                Load(p.Name, p.Mode);
                p.Operation.SetDone();
            }
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }

        /// <summary>
        /// The scene's root objects are destroyed and the operation is marked done before this
        /// returns, whereas Unity's unload runs over later frames and the operation finishes then.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            AsyncOperation op = new AsyncOperation();
            if (scene.IsValid())
            {
                foreach (GameObject go in EngineLoop.RootObjects())
                    if (go.m_SceneHandle == scene.handle) EngineLoop.DestroyNow(go);
                s_Scenes.Remove(scene.m_Data);
                scene.m_Data.Loaded = false;
                if (s_Active == scene.m_Data) s_Active = s_Scenes.Count > 0 ? s_Scenes[0] : null;
                sceneUnloaded?.Invoke(scene);
            }
            op.SetDone();
            return op;
        }
    }
}
