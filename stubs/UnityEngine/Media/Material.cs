// Stand-in for UnityEngine's Material and Shader: named properties and keywords kept, nothing drawn (the engine can't be had here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly HashSet<string> globalKeywords = new HashSet<string>();

        public static Shader Find(string name)
        {
            // Any name gives a new Shader here, even one that exists nowhere, unlike Unity, which
            // returns null for a shader it can't find.
            return new Shader { name = name };
        }

        public static void EnableKeyword(string keyword) { globalKeywords.Add(keyword); }

        public static void DisableKeyword(string keyword) { globalKeywords.Remove(keyword); }

        public static bool IsKeywordEnabled(string keyword) { return globalKeywords.Contains(keyword); }
    }

    public class Material : Object
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();
        private HashSet<string> keywords = new HashSet<string>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        private T Get<T>(string name)
        {
            object value;
            return properties.TryGetValue(name, out value) && value is T ? (T)value : default(T);
        }

        /// <summary>
        /// True only once a value has been set under that name here, while Unity answers from the
        /// properties its shader declares.
        /// </summary>
        public bool HasProperty(string name) { return properties.ContainsKey(name); }

        public Color GetColor(string name) { return Get<Color>(name); }

        public void SetColor(string name, Color value) { properties[name] = value; }

        public float GetFloat(string name) { return Get<float>(name); }

        public void SetFloat(string name, float value) { properties[name] = value; }

        public void SetInt(string name, int value) { properties[name] = (float)value; }

        public Texture GetTexture(string name) { return Get<Texture>(name); }

        public void SetTexture(string name, Texture value) { properties[name] = value; }

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }

        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }

        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            properties = new Dictionary<string, object>(mat.properties);
            keywords = new HashSet<string>(mat.keywords);
        }
    }
}
