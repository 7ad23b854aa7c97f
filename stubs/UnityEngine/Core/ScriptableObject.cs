// Stand-in for UnityEngine's ScriptableObject (the engine can't be had here).
using System;
using System.Reflection;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        public static ScriptableObject CreateInstance(Type type)
        {
            // An abstract type throws here, while Unity logs an error and returns null.
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            Send(so, "Awake");
            Send(so, "OnEnable");
            return so;
        }

        static void Send(ScriptableObject so, string name)
        {
            for (Type t = so.GetType(); t != null && t != typeof(ScriptableObject); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) continue;
                try { m.Invoke(so, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                return;
            }
        }
    }
}
