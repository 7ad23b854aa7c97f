using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static class TransformExtensions
{
    // The children leave the transform at once, so that what the caller builds in their place is laid out and counted
    // alone in the same frame; they go at the end of the frame, as Destroy does.
    public static void DestroyChildren(this Transform transform)
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            var child = transform.GetChild(i);
            child.SetParent(null, false);
            Object.Destroy(child.gameObject);
        }
    }

    // Puts the transform under the parent with identity position, rotation and scale.
    public static void ResetTransform(this Transform transform, Transform parent)
    {
        transform.gameObject.ResetTransform(parent);
    }

    public static int GetActiveChildCount(this Transform transform)
    {
        int count = 0;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                count++;
            }
        }
        return count;
    }

    public static List<Transform> GetChildrenWithAllocations(this Transform transform, Func<Transform, bool> predicate)
    {
        var result = new List<Transform>(transform.childCount);
        foreach (Transform child in transform)
        {
            if (predicate == null || predicate(child))
            {
                result.Add(child);
            }
        }
        return result;
    }

    public static bool HasComponent<T>(this Transform transform)
    {
        return transform.GetComponent(typeof(T)) != null;
    }

    public static bool IsActive(this Transform transform)
    {
        return transform.gameObject.activeSelf;
    }

    public static void SetLocalXYScale(this Transform transform, float scale)
    {
        transform.localScale = new Vector3(scale, scale, transform.localScale.z);
    }

    public static void SetLocalYPos(this Transform transform, float y)
    {
        var position = transform.localPosition;
        position.y = y;
        transform.localPosition = position;
    }

    // This object's position in the other object's local space.
    public static Vector3 GetPositionInOtherObjectsCoordinates(this Transform transform, Transform other)
    {
        return other.InverseTransformPoint(transform.position);
    }
}
