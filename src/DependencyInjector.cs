using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

// One instance of each manager: found in the scene (components) or created, then its [Inject]
// fields are filled. A replaced instance gets at once the managers already there, so its caller can
// use it straight away, and is injected in full (and set up) when it is first resolved, once the
// managers replaced after it are in place too.
public static class DependencyInjector
{
    private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    private static readonly Dictionary<Type, object> components = new Dictionary<Type, object>();
    private static readonly HashSet<object> notInjected = new HashSet<object>();

    public static void Inject(object target)
    {
        Inject(target, false);
    }

    private static void Inject(object target, bool onlyExisting)
    {
        if (target == null)
        {
            return;
        }
        for (var type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
        {
            foreach (var field in type.GetFields(FieldFlags))
            {
                if (field.IsDefined(typeof(InjectAttribute), false))
                {
                    // a replaced instance keeps what it holds where no manager is there yet
                    object value = onlyExisting ? Existing(field.FieldType) : Resolve(field.FieldType);
                    if (value != null || !onlyExisting)
                    {
                        field.SetValue(target, value);
                    }
                }
            }
        }
    }

    private static object Existing(Type type)
    {
        object component;
        if (components.TryGetValue(type, out component) && !IsDestroyed(component))
        {
            return component;
        }
        return components.Values.FirstOrDefault(c => type.IsInstanceOfType(c) && !IsDestroyed(c));
    }

    public static T Resolve<T>()
    {
        return (T)Resolve(typeof(T));
    }

    public static object Resolve(Type type)
    {
        object component;
        if (!components.TryGetValue(type, out component) || IsDestroyed(component))
        {
            component = components.Values.FirstOrDefault(c => type.IsInstanceOfType(c) && !IsDestroyed(c));
            if (component == null)
            {
                return Create(type);
            }
            components[type] = component;
        }
        if (notInjected.Remove(component))
        {
            Inject(component);
            PostConstruct(component);
        }
        return component;
    }

    public static void ReplaceComponent<T>(T component)
    {
        foreach (var key in components.Keys.Where(k => typeof(T).IsAssignableFrom(k)).ToList())
        {
            Dispose(components[key], component);
            components.Remove(key);
        }
        components[typeof(T)] = component;
        notInjected.Add(component);
        Inject(component, true);
    }

    // A manager dropped from the cache is disposed, so it stops listening to the events it subscribed to.
    public static void ClearCache()
    {
        foreach (var component in components.Values.Distinct().ToList())
        {
            Dispose(component, null);
        }
        components.Clear();
        notInjected.Clear();
    }

    private static void Dispose(object dropped, object kept)
    {
        var disposable = dropped as IDisposable;
        if (disposable != null && dropped != kept && !notInjected.Contains(dropped) && !IsDestroyed(dropped))
        {
            disposable.Dispose();
        }
    }

    private static object Create(Type type)
    {
        var implementation = Implementation(type);
        if (implementation != type)
        {
            return components[type] = Resolve(implementation);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            var component = Object.FindObjectOfType(type);
            if (component == null)
            {
                var go = new GameObject(type.Name);
                Object.DontDestroyOnLoad(go);
                component = go.AddComponent(type);
            }
            components[type] = component;
            Inject(component);
            PostConstruct(component);
            return component;
        }

        if (type == typeof(EVTELIX.Settings))
        {
            // Settings are read from their file by Settings.Load, or made anew when there is none.
            var settings = EVTELIX.Settings.Load();
            components[type] = settings;
            Inject(settings);
            PostConstruct(settings);
            return settings;
        }

        var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (constructor == null)
        {
            throw new InvalidOperationException("DependencyInjector: no parameterless constructor for " + type);
        }
        // Registered before the constructor runs, so a dependency that needs this type back gets this instance.
        var instance = RuntimeHelpers.GetUninitializedObject(type);
        components[type] = instance;
        constructor.Invoke(instance, null);
        Inject(instance);
        PostConstruct(instance);
        return instance;
    }

    // The store's purchase manager is the one of the platform the game runs on; Facebook is reached
    // through its SDK.
    private static Type Implementation(Type type)
    {
        if (type == typeof(FacebookClient))
        {
            return typeof(FacebookClientNative);
        }
        if (type != typeof(InAppPurchaseManager))
        {
            return type;
        }
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return typeof(GooglePlayPurchaseManager);
            case RuntimePlatform.IPhonePlayer:
                return typeof(EVTELIX.iOS.iOSPurchaseManager);
            default:
                return typeof(UWPPurchaseManager);
        }
    }

    // A manager finishes its set-up in PostConstruct, once its dependencies are injected.
    private static void PostConstruct(object instance)
    {
        for (var type = instance.GetType(); type != null && type != typeof(object); type = type.BaseType)
        {
            var method = type.GetMethod("PostConstruct", FieldFlags, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(instance, null);
                return;
            }
        }
    }

    private static bool IsDestroyed(object component)
    {
        var unityObject = component as Object;
        return component is Object && unityObject == null;
    }
}
