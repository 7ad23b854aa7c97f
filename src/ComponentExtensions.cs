using UnityEngine;

public static class ComponentExtensions
{
    // Fills the field from this object's components the first time it is asked for.
    public static T GetComponentIfNull<T>(this Component component, ref T field) where T : Component
    {
        if (field == null)
        {
            field = component.GetComponent<T>();
        }
        return field;
    }
}
