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

    // A copy of the original placed under the parent, keeping its local position, rotation and scale.
    public static T Instantiate<T>(this T original, Transform parent) where T : Object
    {
        return Object.Instantiate(original, parent, false);
    }
}
