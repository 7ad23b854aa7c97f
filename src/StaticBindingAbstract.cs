using System;
using System.Collections.Generic;
using EZData;
using UnityEngine;

/// <summary>
/// Data context lookup for bindings that are not NguiBaseBindings; found contexts are cached per object.
/// </summary>
public abstract class StaticBindingAbstract
{
    [Serializable]
    public class UnknownTypeProperty
    {
        private Property property;
        private Func<object> getValue;
        private Action onChange;

        public bool Valid
        {
            get { return property != null; }
        }

        public void Set<T>(Property<T> value, Action onChangeAction)
        {
            Clear();
            if (value == null)
            {
                return;
            }
            property = value;
            getValue = () => value.GetValue();
            onChange = onChangeAction;
            if (onChange != null)
            {
                property.OnChange += onChange;
            }
        }

        public object GetValue()
        {
            return getValue != null ? getValue() : null;
        }

        /// <summary>
        /// Numbers are true when not zero, strings when "true" or (not a bool) not empty, other values when not null.
        /// </summary>
        public bool ToBool()
        {
            var value = GetValue();
            if (value == null)
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            var s = value as string;
            if (s != null)
            {
                bool parsed;
                return bool.TryParse(s.Trim(), out parsed) ? parsed : s.Length > 0;
            }
            if (value is IConvertible)
            {
                return Convert.ToDouble(value) != 0;
            }
            return true;
        }

        public void Clear()
        {
            if (property != null && onChange != null)
            {
                property.OnChange -= onChange;
            }
            property = null;
            getValue = null;
            onChange = null;
        }
    }

    private class CachedContexts
    {
        public Transform Parent;
        public NguiDataContext[] Contexts;
    }

    private static readonly Dictionary<GameObject, CachedContexts> contextsCache = new Dictionary<GameObject, CachedContexts>();

    public static void ClearCache()
    {
        contextsCache.Clear();
    }

    protected static string GetCleanPath(string path)
    {
        return string.IsNullOrEmpty(path) ? string.Empty : path.TrimStart('#').Trim();
    }

    /// <summary>
    /// The data context for the path: the nearest one up the hierarchy, one further for each leading '#'.
    /// </summary>
    protected static NguiDataContext GetContext(GameObject gameObject, string path, bool useCache)
    {
        if (gameObject == null)
        {
            return null;
        }
        var skip = 0;
        while (path != null && skip < path.Length && path[skip] == '#')
        {
            skip++;
        }
        // An entry is found again when the object was moved or one of its contexts destroyed.
        CachedContexts cached;
        if (!useCache || !contextsCache.TryGetValue(gameObject, out cached) || cached.Parent != gameObject.transform.parent
            || Array.Exists(cached.Contexts, c => c == null))
        {
            cached = new CachedContexts();
            cached.Parent = gameObject.transform.parent;
            cached.Contexts = gameObject.GetComponentsInParent<NguiDataContext>(true);
            if (useCache)
            {
                contextsCache[gameObject] = cached;
            }
        }
        return skip < cached.Contexts.Length ? cached.Contexts[skip] : null;
    }
}
