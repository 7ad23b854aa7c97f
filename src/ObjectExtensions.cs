using UnityEngine;
using Object = UnityEngine.Object;

public static class ObjectExtensions
{
    // The engine's null: true also for a destroyed object.
    public static bool IsNull(this Object obj)
    {
        return obj == null;
    }

    public static bool IsNullOrInactive(this Component component)
    {
        return component == null || !component.gameObject.activeInHierarchy;
    }

    public static bool IsNullOrInactive(this GameObject gameObject)
    {
        return gameObject == null || !gameObject.activeInHierarchy;
    }

    // A copy of the original placed under the parent, keeping its local position, rotation and scale,
    // and its name (the UI tests find screens by their prefab's name).
    public static T Instantiate<T>(this T original, Transform parent) where T : Object
    {
        var copy = Object.Instantiate(original, parent, false);
        copy.name = original.name;
        return copy;
    }
}
