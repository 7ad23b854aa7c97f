/*
 * Static helpers resolve a data context for a GameObject and path through the base class's
 * GetContext, then look up the property at the cleaned path. The typed lookups return null when no
 * context or property is found. The untyped lookup fills an UnknownTypeProperty by trying
 * candidate types in a fixed order and subscribing onChange to the first one found.
 */
using System;
using EZData;
using UnityEngine;

/// <summary>
/// Finds a property by path in the data context above a GameObject, for bindings that are not NguiBaseBindings.
/// </summary>
public abstract class StaticPropertyBinding : StaticBindingAbstract
{
    public static Property<T> FindProperty<T>(GameObject gameObject, string path, bool useCache)
    {
        var context = GetContext(gameObject, path, useCache);
        return context != null ? context.FindProperty<T>(GetCleanPath(path), null) : null;
    }

    public static Property<T> FindPropertyAndSetOnChange<T>(GameObject gameObject, string path, Action onChange, bool useCache)
    {
        var property = FindProperty<T>(gameObject, path, useCache);
        // The handler is added only when a property was found; calling this again for the same
        // property adds it again.
        if (property != null && onChange != null)
        {
            property.OnChange += onChange;
        }
        return property;
    }

    public static UnknownTypeProperty FindUnknownTypeProperty(GameObject gameObject, string path, Action onChange, bool useCache)
    {
        var property = new UnknownTypeProperty();
        FindUnknownTypeProperty(gameObject, path, ref property, onChange, useCache);
        return property;
    }

    /// <summary>
    /// Tries the usual value types in turn; an enum comes as its int value, a variable context as its context.
    /// </summary>
    public static void FindUnknownTypeProperty(GameObject gameObject, string path, ref UnknownTypeProperty property, Action onChange, bool useCache)
    {
        if (property == null)
        {
            property = new UnknownTypeProperty();
        }
        // Clear runs first, so a path that resolves to nothing leaves the holder empty rather than
        // bound to an earlier property.
        property.Clear();
        var context = GetContext(gameObject, path, useCache);
        if (context == null)
        {
            return;
        }
        var cleanPath = GetCleanPath(path);
        // Order decides the type: the path is taken as the first type whose lookup makes the
        // holder Valid, bool before int before string and so on, and the short-circuit skips the
        // remaining lookups.
        if (TrySet(property, context.FindProperty<bool>(cleanPath, null), onChange)
            || TrySet(property, context.FindProperty<int>(cleanPath, null), onChange)
            || TrySet(property, context.FindProperty<string>(cleanPath, null), onChange)
            || TrySet(property, context.FindProperty<float>(cleanPath, null), onChange)
            || TrySet(property, context.FindProperty<long>(cleanPath, null), onChange)
            || TrySet(property, context.FindProperty<double>(cleanPath, null), onChange)
            || TrySet(property, context.FindEnumProperty(cleanPath, null), onChange))
        {
            return;
        }
        // The variable context is tried last, only when no value or enum property matched.
        TrySet(property, context.FindVariableContext(cleanPath, null), onChange);
    }

    private static bool TrySet<T>(UnknownTypeProperty property, Property<T> found, Action onChange)
    {
        // Set receives whatever the lookup returned, null included, and Valid after it decides
        // whether the search stops.
        property.Set(found, onChange);
        return property.Valid;
    }
}
