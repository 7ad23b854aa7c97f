// Stand-in for UnityEngine's Resources: assets come from a Resources folder on disk (the engine can't be had here).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        static string Root
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_RESOURCES_PATH");
                return string.IsNullOrEmpty(p) ? Path.Combine(AppContext.BaseDirectory, "Resources") : p;
            }
        }

        static string FindFile(string path)
        {
            string full = Path.Combine(Root, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full);
            if (dir == null || !Directory.Exists(dir)) return null;
            string name = Path.GetFileName(full);
            foreach (string f in Directory.GetFiles(dir))
                if (Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta")) return f;
            return null;
        }

        static Object LoadFile(string file, Type type)
        {
            Object o;
            if (file.EndsWith(".prefab"))
            {
                if (!s_Loaded.TryGetValue(file, out o) || o == null) s_Loaded[file] = o = PrefabFile.Build(file);
                if (type.IsAssignableFrom(typeof(GameObject))) return o;
                return typeof(Component).IsAssignableFrom(type) ? ((GameObject)o).GetComponent(type) : null;
            }
            if (file.EndsWith(".png"))
            {
                // a texture (a blank placeholder where the art isn't here)
                if (!type.IsAssignableFrom(typeof(Texture2D))) return null;
                if (!s_Loaded.TryGetValue(file, out o) || o == null)
                {
                    Texture2D texture = new Texture2D(0, 0) { name = Path.GetFileNameWithoutExtension(file) };
                    texture.LoadImage(File.ReadAllBytes(file));
                    s_Loaded[file] = o = texture;
                }
                return o;
            }
            if (file.EndsWith(".mat"))
            {
                // a blank material (the art isn't here): the file's text is its shader's name
                if (!type.IsAssignableFrom(typeof(Material))) return null;
                if (!s_Loaded.TryGetValue(file, out o) || o == null)
                    s_Loaded[file] = o = new Material(Shader.Find(File.ReadAllText(file).Trim())) { name = Path.GetFileNameWithoutExtension(file) };
                return o;
            }
            if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
            if (!s_Loaded.TryGetValue(file, out o) || o == null)
            {
                o = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
                s_Loaded[file] = o;
            }
            return o;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            // FindFile takes the first file with a matching name, whatever its kind, so when
            // several files share a name, one of the wrong kind gives null even if another would
            // fit; Unity returns the asset that matches the requested type.
            string file = FindFile(path);
            return file == null ? null : LoadFile(file, systemTypeInstance);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in LoadAll(path, typeof(T))) list.Add((T)o);
            return list.ToArray();
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> list = new List<Object>();
            string dir = Path.Combine(Root, path);
            if (Directory.Exists(dir))
            {
                List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
                files.Sort(StringComparer.Ordinal);
                foreach (string f in files)
                {
                    if (f.EndsWith(".meta")) continue;
                    Object o = LoadFile(f, systemTypeInstance);
                    if (o != null) list.Add(o);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// This empties the whole cache, even of assets still in use, and returns an operation that
        /// is already done; Unity unloads only assets nothing references and finishes
        /// asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            s_Loaded.Clear();
            AsyncOperation op = new AsyncOperation();
            op.SetDone();
            return op;
        }

        /// <summary>
        /// The body is empty, so the asset stays cached and loaded, while Unity frees it from
        /// memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }
}
