// Stand-in for the engine's prefab assets: builds a prefab from a placeholder file (JSON) under Resources.
// A file holds one object: {"name", "rect", "active", "components": [{"type", "enabled", "fields": {…}}], "children": [objects]}.
// A "Transform" entry sets the object's own transform fields, e.g. {"type": "Transform", "fields": {"m_LocalPosition": {"x": 0, "y": 0, "z": 1}}}.
// A field's value is a number, string, bool, array or nested object; a reference to an object of the same prefab is
// {"ref": "Child/Path", "type": "Component"} ("" is the root), a reference to another prefab is {"prefab": "Name", "type": "Component"}.
// {"clip": "Name"} is a blank animation clip of that name ("length" in seconds and "events": [{"time", "functionName"}] may
// follow); {"sprite": "Name"} a blank sprite.
// A material field may be {"material": "Name", "shader": "Shader name"}: a blank material asset of that name, the same
// object wherever that name and shader are given (a car's part material on its renderer and in its part list); "color"
// ({"r", "g", "b", "a"}) gives it its colour (a car's stock paint).
// A mesh field may be {"mesh": "Path"}: the mesh of a placeholder file under Resources that holds its arrays by the Mesh's
// property names ({"vertices": [{"x", "y", "z"}], "uv": [{"x", "y"}], "triangles": [ints]}), the same object wherever given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    static class PrefabFile
    {
        const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        static readonly Dictionary<string, Material> s_Materials = new Dictionary<string, Material>();
        static readonly Dictionary<string, Mesh> s_Meshes = new Dictionary<string, Mesh>();

        internal static GameObject Build(string file)
        {
            using (JsonDocument doc = JsonDocument.Parse(System.IO.File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                var fields = new List<KeyValuePair<Component, JsonElement>>();
                GameObject root = BuildObject(doc.RootElement, null, fields);
                if (string.IsNullOrEmpty(root.m_Name)) root.m_Name = System.IO.Path.GetFileNameWithoutExtension(file);
                foreach (KeyValuePair<Component, JsonElement> pair in fields)
                    foreach (JsonProperty p in pair.Value.EnumerateObject())
                    {
                        FieldInfo f = FindField(pair.Key.GetType(), p.Name);
                        if (f == null) throw new Exception(file + ": " + pair.Key.GetType().Name + " has no field " + p.Name);
                        f.SetValue(pair.Key, Convert(p.Value, f.FieldType, root));
                    }
                return root;
            }
        }

        static GameObject BuildObject(JsonElement e, Transform parent, List<KeyValuePair<Component, JsonElement>> fields)
        {
            JsonElement v;
            string name = e.TryGetProperty("name", out v) ? v.GetString() : "";
            GameObject go = new GameObject(name, e.TryGetProperty("rect", out v) && v.GetBoolean(), true);
            go.m_ActiveSelf = !e.TryGetProperty("active", out v) || v.GetBoolean();
            if (parent != null)
            {
                go.m_Transform.m_Parent = parent;
                parent.m_Children.Add(go.m_Transform);
            }
            if (e.TryGetProperty("components", out v))
                foreach (JsonElement c in v.EnumerateArray())
                {
                    Type type = FindType(c.GetProperty("type").GetString());
                    JsonElement x;
                    if (type == typeof(RectTransform) || type == typeof(Transform))
                    {
                        // the object's own transform: its fields (m_LocalPosition …) are set like a component's
                        if (c.TryGetProperty("fields", out x)) fields.Add(new KeyValuePair<Component, JsonElement>(go.m_Transform, x));
                        continue;
                    }
                    Component component = (Component)Activator.CreateInstance(type, true);
                    CreateSerializable(component);
                    component.m_GameObject = go;
                    go.m_Components.Add(component);
                    if (component is Behaviour b && c.TryGetProperty("enabled", out x)) b.m_Enabled = x.GetBoolean();
                    if (c.TryGetProperty("fields", out x)) fields.Add(new KeyValuePair<Component, JsonElement>(component, x));
                }
            // the editor adds what a component requires when it is added, so the saved prefab holds it
            foreach (Component c in go.m_Components.ToArray())
                foreach (RequireComponent rc in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
                    foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                        if (req != null && !req.IsAbstract && req != typeof(RectTransform) && req != typeof(Transform) && go.GetComponent(req) == null)
                        {
                            Component added = (Component)Activator.CreateInstance(req, true);
                            added.m_GameObject = go;
                            go.m_Components.Add(added);
                        }
            if (e.TryGetProperty("children", out v))
                foreach (JsonElement c in v.EnumerateArray()) BuildObject(c, go.m_Transform, fields);
            return go;
        }

        internal static Type FindType(string name)
        {
            Type t;
            if (s_Types.TryGetValue(name, out t)) return t;
            // a full name first (a global type "Timer" before System.Threading.Timer), then a short name
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                if ((t = a.GetType(name)) != null) break;
            if (t == null)
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    foreach (Type x in SafeTypes(a))
                        if (x.Name == name && typeof(Object).IsAssignableFrom(x)) { t = x; break; }
                    if (t != null) break;
                }
            if (t == null) throw new Exception("prefab: no type " + name);
            return s_Types[name] = t;
        }

        static Type[] SafeTypes(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { return Array.FindAll(ex.Types, x => x != null); }
        }

        // the serializer gives each serialized field of a [Serializable] class an instance of its own
        static void CreateSerializable(object target, int depth = 0)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(AllInstance))
                {
                    Type ft = f.FieldType;
                    if (f.IsStatic || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))
                        || !ft.IsClass || ft.IsAbstract || typeof(Object).IsAssignableFrom(ft) || ft == typeof(string) || ft.IsArray
                        || !ft.IsDefined(typeof(SerializableAttribute), false) || ft.IsGenericType || f.GetValue(target) != null
                        || ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                        continue;
                    object o = Activator.CreateInstance(ft, true);
                    f.SetValue(target, o);
                    if (depth < 7) CreateSerializable(o, depth + 1);
                }
        }

        static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, AllInstance);
                if (f != null) return f;
            }
            return null;
        }

        static object Convert(JsonElement e, Type type, GameObject root)
        {
            if (e.ValueKind == JsonValueKind.Null) return null;
            if (typeof(Object).IsAssignableFrom(type)) return Reference(e, type, root);
            if (type.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(type, e.GetString()) : Enum.ToObject(type, e.GetInt64());
            if (type == typeof(string)) return e.GetString();
            if (type == typeof(bool)) return e.GetBoolean();
            if (type.IsPrimitive) return System.Convert.ChangeType(e.GetDouble(), type);
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                foreach (JsonElement x in e.EnumerateArray()) list.Add(Convert(x, item, root));
                if (!type.IsArray) return list;
                Array array = Array.CreateInstance(item, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            // the serializer fills a [Serializable] class without calling a constructor when it has none without parameters
            object o = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            foreach (JsonProperty p in e.EnumerateObject())
            {
                FieldInfo f = FindField(type, p.Name);
                if (f == null) throw new Exception("prefab: " + type.Name + " has no field " + p.Name);
                f.SetValue(o, Convert(p.Value, f.FieldType, root));
            }
            return o;
        }

        static Object Reference(JsonElement e, Type type, GameObject root)
        {
            JsonElement v;
            GameObject go;
            if (e.TryGetProperty("material", out v))
            {
                // a blank material that the code picks by name (a car's stock paint variant …): its shader's name, nothing drawn
                JsonElement shader, color;
                string shaderName = e.TryGetProperty("shader", out shader) ? shader.GetString() : "Standard";
                lock (s_Materials)
                {
                    Material m;
                    if (!s_Materials.TryGetValue(shaderName + "/" + v.GetString(), out m))
                    {
                        s_Materials[shaderName + "/" + v.GetString()] = m = new Material(Shader.Find(shaderName)) { name = v.GetString() };
                        if (e.TryGetProperty("color", out color)) m.color = (Color)Convert(color, typeof(Color), root);
                    }
                    return m;
                }
            }
            // a blank mesh that the code reads the arrays of (a car part's UVs the paint map is drawn over …)
            if (e.TryGetProperty("mesh", out v))
            {
                lock (s_Meshes)
                {
                    Mesh mesh;
                    if (!s_Meshes.TryGetValue(v.GetString(), out mesh))
                    {
                        TextAsset file = Resources.Load<TextAsset>(v.GetString());
                        if (file == null) throw new Exception("prefab: no mesh " + v.GetString());
                        s_Meshes[v.GetString()] = mesh = new Mesh { name = v.GetString() };
                        using (JsonDocument doc = JsonDocument.Parse(file.text))
                            foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                            {
                                PropertyInfo property = typeof(Mesh).GetProperty(p.Name);
                                property.SetValue(mesh, Convert(p.Value, property.PropertyType, root));
                            }
                    }
                    return mesh;
                }
            }
            // a blank animation clip that the code picks by name (an Animation's state …)
            if (e.TryGetProperty("clip", out v))
            {
                var clip = new AnimationClip { name = v.GetString() };
                JsonElement x;
                if (e.TryGetProperty("length", out x)) typeof(AnimationClip).GetField("m_Length", AllInstance).SetValue(clip, x.GetSingle());
                if (e.TryGetProperty("events", out x))
                    foreach (JsonElement evt in x.EnumerateArray())
                        clip.AddEvent(new AnimationEvent { time = evt.GetProperty("time").GetSingle(), functionName = evt.GetProperty("functionName").GetString() });
                return clip;
            }
            // a blank sprite where the code only asks whether one is set (a screen's top panel icon …)
            if (e.TryGetProperty("sprite", out v))
            {
                Sprite sprite = Sprite.Create(null, new Rect(), Vector2.zero);
                sprite.name = v.GetString();
                return sprite;
            }
            if (e.TryGetProperty("prefab", out v))
            {
                go = Resources.Load<GameObject>(v.GetString());
                if (go == null) throw new Exception("prefab: no prefab " + v.GetString());
            }
            else
            {
                string path = e.GetProperty("ref").GetString();
                Transform t = path.Length == 0 ? root.m_Transform : root.m_Transform.Find(path);
                if (t == null) throw new Exception("prefab " + root.m_Name + ": no child " + path);
                go = t.m_GameObject;
            }
            Type want = e.TryGetProperty("type", out v) ? FindType(v.GetString()) : type;
            if (want == typeof(GameObject) || want == typeof(Object)) return go;
            Component c = go.GetComponent(want);
            if (c == null) throw new Exception("prefab " + root.m_Name + ": " + go.m_Name + " has no " + want.Name);
            return c;
        }
    }
}
