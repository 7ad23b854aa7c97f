// Stand-in for UnityEngine's JsonUtility: public and [SerializeField] fields, read with System.Text.Json (the engine can't be had here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(Object)
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                chain.Insert(0, t);
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(AllInstance))
                    if (!f.IsStatic && !f.IsInitOnly && !f.IsLiteral && (f.Attributes & FieldAttributes.NotSerialized) == 0
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Supported(f.FieldType))
                        yield return f;
        }

        static bool Supported(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            // Arrays and lists whose elements are themselves arrays or lists pass this check, so
            // fields such as int[][] or List<List<int>> are written and read. Unity's serializer
            // skips such nested containers.
            if (t.IsArray) return t.GetArrayRank() == 1 && Supported(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Supported(t.GetGenericArguments()[0]);
            if (t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            JsonNode node = WriteObject(obj, 0);
            return node.ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint });
        }

        static JsonObject WriteObject(object obj, int depth)
        {
            JsonObject o = new JsonObject();
            foreach (FieldInfo f in Fields(obj.GetType()))
                o[f.Name] = WriteValue(f.GetValue(obj), f.FieldType, depth + 1);
            return o;
        }

        static JsonNode WriteValue(object v, Type type, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                JsonObject r = new JsonObject();
                r["instanceID"] = (object)(v as Object) == null ? 0 : ((Object)v).GetInstanceID();
                return r;
            }
            if (type == typeof(string)) return JsonValue.Create((string)v ?? "");
            if (type.IsEnum) return JsonValue.Create(Convert.ToInt64(v));
            if (type == typeof(bool)) return JsonValue.Create((bool)v);
            if (type == typeof(float)) return JsonValue.Create((float)v);
            if (type == typeof(double)) return JsonValue.Create((double)v);
            if (type == typeof(char)) return JsonValue.Create((int)(char)v);
            if (type.IsPrimitive) return JsonNode.Parse(Convert.ToString(v, CultureInfo.InvariantCulture));
            if (type.IsArray || type.IsGenericType)
            {
                Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                JsonArray a = new JsonArray();
                if (v != null)
                    foreach (object e in (IEnumerable)v) a.Add(WriteValue(e, et, depth + 1));
                return a;
            }
            if (depth > 10) return new JsonObject();
            if (v == null) v = Create(type);
            return WriteObject(v, depth);
        }

        static object Create(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            object obj = Create(type);
            ReadObject(Parse(json), obj);
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            ReadObject(Parse(json), objectToOverwrite);
        }

        static JsonObject Parse(string json)
        {
            JsonNode n;
            try
            {
                n = JsonNode.Parse(json, null, new JsonDocumentOptions { AllowTrailingCommas = true });
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message);
            }
            JsonObject o = n as JsonObject;
            if (o == null) throw new ArgumentException("JSON must represent an object type.");
            return o;
        }

        static void ReadObject(JsonObject o, object target)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                JsonNode n;
                if (!o.TryGetPropertyValue(f.Name, out n)) continue;
                object cur = f.GetValue(target);
                f.SetValue(target, ReadValue(n, f.FieldType, cur));
            }
        }

        static object ReadValue(JsonNode n, Type type, object current)
        {
            if (typeof(Object).IsAssignableFrom(type)) return current;
            if (n == null) return type.IsValueType ? Activator.CreateInstance(type) : (type == typeof(string) ? null : current);
            if (type == typeof(string))
            {
                JsonValue sv = n as JsonValue;
                return sv != null && sv.GetValueKind() == JsonValueKind.String ? sv.GetValue<string>() : n.ToJsonString();
            }
            if (type.IsEnum) return Enum.ToObject(type, Convert.ToInt64(Number(n), CultureInfo.InvariantCulture));
            if (type == typeof(bool))
            {
                JsonValueKind k = n.GetValueKind();
                return k == JsonValueKind.True || (k == JsonValueKind.Number && Number(n) != 0);
            }
            if (type.IsPrimitive) return Convert.ChangeType(Number(n), type, CultureInfo.InvariantCulture);
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                JsonArray a = n as JsonArray;
                List<object> items = new List<object>();
                if (a != null)
                    foreach (JsonNode e in a) items.Add(ReadValue(e, et, et.IsValueType ? Activator.CreateInstance(et) : null));
                if (type.IsArray)
                {
                    Array arr = Array.CreateInstance(et, items.Count);
                    for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                    return arr;
                }
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object e in items) list.Add(e);
                return list;
            }
            JsonObject o = n as JsonObject;
            object target = current ?? Create(type);
            if (o != null) ReadObject(o, target);
            return target;
        }

        static double Number(JsonNode n)
        {
            JsonValue v = n as JsonValue;
            if (v == null) return 0;
            if (v.GetValueKind() == JsonValueKind.Number) return v.GetValue<double>();
            if (v.GetValueKind() == JsonValueKind.String)
            {
                double d;
                return double.TryParse(v.GetValue<string>(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
            }
            return 0;
        }
    }
}
