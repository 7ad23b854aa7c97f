// Stand-in for the engine's Instantiate: copies a hierarchy the way the serializer would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    static class Cloner
    {
        const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, Vector3 pos, Quaternion rot, bool world)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(src, map);
            root.m_Name = src.m_Name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map, 0);
            root.m_SceneHandle = SceneManager.ActiveHandle;
            Transform t = root.m_Transform;
            if (parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            if (world)
            {
                t.position = pos;
                t.rotation = rot;
            }
            else
            {
                if (!(t is RectTransform)) t.localPosition = pos;
                t.localRotation = rot;
            }
            EngineLoop.RefreshTree(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.m_Name, src.m_Transform is RectTransform);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            go.hideFlags = src.hideFlags;
            map[src] = go;
            map[src.m_Transform] = go.m_Transform;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)cc).m_Enabled = b.m_Enabled;
                EngineLoop.Attach(go, cc);
                map[c] = cc;
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                if (child.m_GameObject.m_Destroyed) continue;
                GameObject cg = CloneTree(child.m_GameObject, map);
                cg.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cg.m_Transform);
            }
            return go;
        }

        internal static Object CloneAsset(Object original)
        {
            Object copy;
            if (original is ScriptableObject)
            {
                copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>(), 0);
            }
            else
            {
                copy = original.CloneShallow();
            }
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static bool Stop(Type t)
        {
            return t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
                || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject) || t == typeof(ValueType);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); !Stop(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(AllInstance))
                {
                    if (!IsSerialized(f)) continue;
                    object v;
                    if (TryCopy(f.GetValue(src), map, depth, out v)) f.SetValue(dst, v);
                }
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        /// <summary>
        /// Plain serializable objects are rebuilt from their runtime type here, so a subclass held
        /// in a field of base type survives the copy, while Unity's serializer, without
        /// SerializeReference, rebuilds them as the declared field type.
        /// </summary>
        static bool TryCopy(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            // A null field of a plain serializable class stays null here, whereas Unity's
            // serializer gives the copy a new default instance; null Object references stay null
            // in both.
            if (v == null) return true;
            if (v is Object o)
            {
                Object m;
                if (map.TryGetValue(o, out m)) result = m;
                return true;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return true;
            if (depth > 10) return false;
            if (t.IsValueType)
            {
                if (t.Namespace == "UnityEngine") return true;
                CopyFields(v, v, map, depth + 1);
                return true;
            }
            if (v is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e;
                    if (TryCopy(a.GetValue(i), map, depth + 1, out e)) na.SetValue(e, i);
                }
                result = na;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                {
                    object e;
                    nl.Add(TryCopy(item, map, depth + 1, out e) ? e : null);
                }
                result = nl;
                return true;
            }
            object copy;
            try
            {
                copy = Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                copy = RuntimeHelpers.GetUninitializedObject(t);
            }
            CopyFields(v, copy, map, depth + 1);
            result = copy;
            return true;
        }
    }
}
