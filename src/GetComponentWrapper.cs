using System;
using System.Collections.Generic;
using UnityEngine;

// GetComponent results kept per object and type; a destroyed component is looked up again.
public static class GetComponentWrapper
{
    private static readonly Dictionary<GameObject, Dictionary<Type, Component>> cache = new Dictionary<GameObject, Dictionary<Type, Component>>();

    public static T GetComponentUsingCache<T>(GameObject gameObject) where T : Component
    {
        Dictionary<Type, Component> components;
        if (!cache.TryGetValue(gameObject, out components))
        {
            components = new Dictionary<Type, Component>();
            cache[gameObject] = components;
        }
        Component component;
        if (!components.TryGetValue(typeof(T), out component) || component == null)
        {
            component = gameObject.GetComponent<T>();
            components[typeof(T)] = component;
        }
        return (T)component;
    }

    // Null clears the whole cache, otherwise only what is kept for that object.
    public static void CleanCache(GameObject gameObject)
    {
        if (gameObject == null)
        {
            cache.Clear();
        }
        else
        {
            cache.Remove(gameObject);
        }
    }
}
