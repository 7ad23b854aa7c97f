/*
 * GameObject extension helpers. They activate objects safely, reset a transform under a parent,
 * and cache GetComponent lookups. They also search the hierarchy by component type or by name, and
 * refresh NguiBinding and DataBinder components. The "Slowly" methods walk the hierarchy
 * recursively on each call and cache nothing. UpdateBindersAndBindings builds on
 * SlowlyGetRecoursivelyAllObjectsByType.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class GameObjectExtensions
{
    /// <summary>
    /// Keyed weakly by GameObject, so a cache entry lives only as long as its managed GameObject
    /// object.
    /// </summary>
    private static readonly ConditionalWeakTable<GameObject, Dictionary<Type, Component>> componentCache =
        new ConditionalWeakTable<GameObject, Dictionary<Type, Component>>();

    public static bool HasComponent<T>(this GameObject gameObject)
    {
        // Uses the Type overload, so T may be an interface as well as a component type.
        return gameObject.GetComponent(typeof(T)) != null;
    }

    public static void SetActive(this GameObject[] gameObjects, bool value)
    {
        // Null entries in the array are skipped.
        foreach (var gameObject in gameObjects)
        {
            if (gameObject != null)
            {
                gameObject.SetActive(value);
            }
        }
    }

    // Calls SetActive only when the state changes.
    public static void UpdateActive(this GameObject gameObject, bool value)
    {
        if (gameObject.activeSelf != value)
        {
            gameObject.SetActive(value);
        }
    }

    // Puts the object under the parent with identity position, rotation and scale.
    public static void ResetTransform(this GameObject gameObject, Transform parent)
    {
        var transform = gameObject.transform;
        // Passing false for worldPositionStays keeps local values rather than world ones. The next
        // three lines then set identity local values.
        transform.SetParent(parent, false);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    public static T GetComponentUsingCache<T>(this GameObject gameObject) where T : Component
    {
        var components = componentCache.GetOrCreateValue(gameObject);
        Component component;
        // A missing entry or a cached component that now compares equal to null, such as a
        // destroyed one, triggers a fresh GetComponent. A null result is stored and will be looked
        // up again on the next call.
        if (!components.TryGetValue(typeof(T), out component) || component == null)
        {
            component = gameObject.GetComponent<T>();
            components[typeof(T)] = component;
        }
        return (T)component;
    }

    // The components of the object and of all its descendants, depth first.
    public static T[] SlowlyGetRecoursivelyAllObjectsByType<T>(this GameObject gameObject, bool includeInactive = false, bool includeSelf = true)
    {
        var result = new List<T>();
        // The object's own components are added whatever its active state. includeInactive is
        // applied only to children.
        if (includeSelf)
        {
            result.AddRange(gameObject.GetComponents<T>());
        }
        foreach (Transform child in gameObject.transform)
        {
            // An inactive child is skipped along with its whole subtree, so active descendants
            // under it are missed unless includeInactive is true.
            if (includeInactive || child.gameObject.activeSelf)
            {
                result.AddRange(child.gameObject.SlowlyGetRecoursivelyAllObjectsByType<T>(includeInactive, true));
            }
        }
        return result.ToArray();
    }

    // The first component of the type on the object itself or on its nearest ancestor.
    public static T SlowlyGetFirstParentByType<T>(this GameObject gameObject) where T : class
    {
        // The search starts at the object itself and walks up through parent until it passes the
        // root.
        for (var transform = gameObject.transform; transform != null; transform = transform.parent)
        {
            var component = transform.GetComponent(typeof(T)) as T;
            if (component != null)
            {
                return component;
            }
        }
        return null;
    }

    // Depth-first search of the descendants for an exact name.
    public static GameObject SlowlyGetFirstChildByName(this GameObject gameObject, string name)
    {
        foreach (Transform child in gameObject.transform)
        {
            // Pre-order: each child is checked before its own descendants, then the next sibling.
            // The object itself is never compared.
            if (child.name == name)
            {
                return child.gameObject;
            }
            var found = child.gameObject.SlowlyGetFirstChildByName(name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Gathers every descendant whose name contains namePart, in pre-order. The match is
    /// case-sensitive and the object itself is not included.
    /// </summary>
    public static List<GameObject> SlowlyGetAllChildrenByNamePart(this GameObject gameObject, string namePart)
    {
        var result = new List<GameObject>();
        foreach (Transform child in gameObject.transform)
        {
            if (child.name.Contains(namePart))
            {
                result.Add(child.gameObject);
            }
            result.AddRange(child.gameObject.SlowlyGetAllChildrenByNamePart(namePart));
        }
        return result;
    }

    // Rebinds the NguiBindings and DataBinders of the object and, unless onlySelf, of its descendants.
    public static void UpdateBindersAndBindings(this GameObject gameObject, bool includeInactive, bool onlySelf)
    {
        // With onlySelf, only the object's own components are taken. Otherwise the object and its
        // descendants are searched, pruned by includeInactive as in
        // SlowlyGetRecoursivelyAllObjectsByType.
        var bindings = onlySelf ? gameObject.GetComponents<NguiBinding>() : gameObject.SlowlyGetRecoursivelyAllObjectsByType<NguiBinding>(includeInactive);
        foreach (var binding in bindings)
        {
            // Unless includeInactive, components that are null or inactive are skipped, even on
            // the object itself.
            if (binding != null && (includeInactive || !binding.IsNullOrInactive()))
            {
                binding.UpdateBinding();
            }
        }
        // DataBinders are refreshed after all NguiBindings.
        var binders = onlySelf ? gameObject.GetComponents<DataBinder>() : gameObject.SlowlyGetRecoursivelyAllObjectsByType<DataBinder>(includeInactive);
        foreach (var binder in binders)
        {
            if (binder != null && (includeInactive || !binder.IsNullOrInactive()))
            {
                binder.UpdateBinding();
            }
        }
    }
}
