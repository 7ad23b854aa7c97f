// Stand-in for UnityEngine.SceneManagement's Scene (the engine can't be had here).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal readonly SceneManager.SceneData m_Data;

        internal Scene(SceneManager.SceneData data) { m_Data = data; }

        public int handle { get { return m_Data != null ? m_Data.Handle : 0; } }
        public string name { get { return m_Data?.Name; } }
        /// <summary>
        /// The path is always built from the scene name under Assets/Scenes, whereas Unity gives
        /// the scene's real asset path.
        /// </summary>
        public string path { get { return m_Data != null ? "Assets/Scenes/" + m_Data.Name + ".unity" : null; } }
        public int buildIndex { get { return m_Data != null ? m_Data.BuildIndex : -1; } }
        public bool isLoaded { get { return m_Data != null && m_Data.Loaded; } }
        public int rootCount { get { return GetRootGameObjects().Length; } }

        public bool IsValid() { return m_Data != null; }

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> list = new List<GameObject>();
            if (m_Data == null) return list.ToArray();
            foreach (GameObject go in EngineLoop.RootObjects())
                if (go.m_SceneHandle == m_Data.Handle) list.Add(go);
            return list.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object other) { return other is Scene s && s.handle == handle; }
        public override int GetHashCode() { return handle; }
    }
}
