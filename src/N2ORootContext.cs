/*
 * Resolves binding paths against one main context plus a dictionary of named contexts. Each
 * lookup, for properties, enum properties, collections, commands, sub contexts and variable
 * contexts, first tries the main context with the binding's full clean path. When that yields
 * nothing and the path contains a dot, the first segment picks a named context and the rest is
 * resolved there. Named contexts are keyed by type name without "NData" and are managed through
 * static methods that reach the instance via FirstInstance. Lookups log exceptions and return null
 * instead of throwing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using EZData;
using UnityEngine;
using EVTELIX.Network.Thrift.Model;

public class N2ORootContext : NguiDataContext
{
    private static N2ORootContext _firstInstance;
    /// <summary>
    /// Cached after the first successful search. When no instance exists, it resolves UIManager,
    /// calls BringNGUIToFront and searches once more, so the result can still be null. AddContext
    /// and RemoveContext use it without a check, so an instance must be findable when they run.
    /// </summary>
    public static N2ORootContext FirstInstance
    {
        get
        {
            if (_firstInstance == null)
            {
                _firstInstance = FindObjectOfType<N2ORootContext>();
                if (_firstInstance == null)
                {
                    var uiManager = DependencyInjector.Resolve<UIManager>();
                    uiManager.BringNGUIToFront();
                    _firstInstance = FindObjectOfType<N2ORootContext>();
                }
            }
            return _firstInstance;
        }
    }
    public N2ORootContext() { }

    #region Context Logic
    /// <summary>
    /// Keys come from GetName&lt;T&gt; or ContextExtensions.GetName. A context type FooNData
    /// without namespace is stored as "Foo", and a path "Foo.Bar.Baz" falls back to looking up
    /// "Bar.Baz" in it.
    /// </summary>
    private Dictionary<string, Context> Contexts = new Dictionary<string, Context>();


    public override Property<T> FindProperty<T>(string path, NguiBaseBinding binding)
    {
        // With neither a main context nor named contexts there is nothing to search, so null is
        // returned before any path work.
        if (_context == null && Contexts.Count == 0)
        {
            return null;
        }
        try
        {
            // Only the main context gets the binding's full clean path; the named fallback below
            // splits the raw path and cleans just its remainder.
            string cleanPath = binding != null ? binding.GetFullCleanPath(path) : path;
            if (_context != null)
            {
                var property = _context.FindProperty<T>(cleanPath, binding);
                // A path found in the main context is returned even if a named context could also
                // resolve it.
                if (property != null)
                {
                    return property;
                }
            }
            // Paths without a dot never reach the named contexts, and an unknown first segment
            // simply gives null.
            if (path.Contains("."))
            {
                var paths = new List<string>(path.Split('.'));
                var localPath = paths[0];
                if (Contexts.ContainsKey(localPath))
                {
                    paths.RemoveAt(0);
                    cleanPath = binding != null ? binding.GetFullCleanPath(string.Join(".", paths.ToArray())) : string.Join(".", paths.ToArray());
                    var property = Contexts[localPath].FindProperty<T>(cleanPath, binding);
                    if (property != null)
                    {
                        return property;
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Any exception from cleaning or lookup is logged with the path and turned into a null
            // result.
            Debug.LogError("Failed to find property [" + path + "]\n" + e);
        }
        return null;
    }

    /// <summary>
    /// Same two-stage search as FindProperty, for enum values exposed as int properties.
    /// </summary>
    public override Property<int> FindEnumProperty(string path, NguiBaseBinding binding)
    {
        if (_context == null && Contexts.Count == 0)
        {
            return null;
        }
        try
        {
            string cleanPath = binding != null ? binding.GetFullCleanPath(path) : path;
            if (_context != null)
            {
                var property = _context.FindEnumProperty(cleanPath, binding);
                if (property != null)
                {
                    return property;
                }
            }
            if (path.Contains("."))
            {
                var paths = new List<string>(path.Split('.'));
                var localPath = paths[0];
                if (Contexts.ContainsKey(localPath))
                {
                    paths.RemoveAt(0);
                    cleanPath = binding != null ? binding.GetFullCleanPath(string.Join(".", paths.ToArray())) : string.Join(".", paths.ToArray());
                    var property = Contexts[localPath].FindEnumProperty(cleanPath, binding);
                    if (property != null)
                    {
                        return property;
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Failed to find enum property [" + path + "]\n" + e);
        }
        return null;
    }
    
    /// <summary>
    /// Same two-stage search, returning the first collection found.
    /// </summary>
    public override Collection FindCollection(string path, NguiBaseBinding binding)
    {
        if (_context == null && Contexts.Count == 0)
        {
            return null;
        }
        try
        {
            string cleanPath = binding != null ? binding.GetFullCleanPath(path) : path;
            if (_context != null)
            {
                var collection = _context.FindCollection(cleanPath, binding);
                if (collection != null)
                {
                    return collection;
                }
            }
            if (path.Contains("."))
            {
                var paths = new List<string>(path.Split('.'));
                var localPath = paths[0];
                if (Contexts.ContainsKey(localPath))
                {
                    paths.RemoveAt(0);
                    cleanPath = binding != null ? binding.GetFullCleanPath(string.Join(".", paths.ToArray())) : string.Join(".", paths.ToArray());
                    var collection = Contexts[localPath].FindCollection(cleanPath, binding);
                    if (collection != null)
                    {
                        return collection;
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Failed to find collection [" + path + "]\n" + e);
        }
        return null;
    }

    /// <summary>
    /// Same two-stage search for a command, returned as a Delegate.
    /// </summary>
    public override Delegate FindCommand(string path, NguiBaseBinding binding)
    {
        if (_context == null && Contexts.Count == 0)
        {
            return null;
        }
        try
        {
            string cleanPath = binding != null ? binding.GetFullCleanPath(path) : path;
            if (_context != null)
            {
                var command = _context.FindCommand(cleanPath, binding);
                if (command != null)
                {
                    return command;
                }
            }
            if (path.Contains("."))
            {
                var paths = new List<string>(path.Split('.'));
                var localPath = paths[0];
                if (Contexts.ContainsKey(localPath))
                {
                    paths.RemoveAt(0);
                    cleanPath = binding != null ? binding.GetFullCleanPath(string.Join(".", paths.ToArray())) : string.Join(".", paths.ToArray());
                    var command = Contexts[localPath].FindCommand(cleanPath, binding);
                    if (command != null)
                    {
                        return command;
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Failed to find command [" + path + "]\n" + e);
        }
        return null;
    }

    /// <summary>
    /// Same two-stage search, but each candidate context is searched through GetSubContext&lt;T&gt;
    /// rather than a method on the context itself.
    /// </summary>
    public override T FindSubContext<T>(string path, NguiBaseBinding binding)
    {
        if (_context == null && Contexts.Count == 0)
        {
            return null;
        }
        try
        {
            string cleanPath = binding != null ? binding.GetFullCleanPath(path) : path;
            if (_context != null)
            {
                var context = GetSubContext<T>(cleanPath, _context);
                if (context != null)
                {
                    return context;
                }
            }
            if (path.Contains("."))
            {
                var paths = new List<string>(path.Split('.'));
                var localPath = paths[0];
                if (Contexts.ContainsKey(localPath))
                {
                    paths.RemoveAt(0);
                    cleanPath = binding != null ? binding.GetFullCleanPath(string.Join(".", paths.ToArray())) : string.Join(".", paths.ToArray());
                    var context = GetSubContext<T>(cleanPath, Contexts[localPath]);
                    if (context != null)
                    {
                        return context;
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Failed to find VariableContext <" + typeof(T) + ">[" + path + "]\n" + e);
        }
        return null;
    }

    /// <summary>
    /// Same two-stage search, through GetVariableContext on each candidate context.
    /// </summary>
    public override VariableContext FindVariableContext(string path, NguiBaseBinding binding)
    {
        if (_context == null && Contexts.Count == 0)
        {
            return null;
        }
        try
        {
            string cleanPath = binding != null ? binding.GetFullCleanPath(path) : path;
            if (_context != null)
            {
                VariableContext variableContext = GetVariableContext(cleanPath, _context);
                if (variableContext != null)
                {
                    return variableContext;
                }
            }
            if (path.Contains("."))
            {
                var paths = new List<string>(path.Split('.'));
                var localPath = paths[0];
                if (Contexts.ContainsKey(localPath))
                {
                    paths.RemoveAt(0);
                    cleanPath = binding != null ? binding.GetFullCleanPath(string.Join(".", paths.ToArray())) : string.Join(".", paths.ToArray());
                    var variableContext =  GetVariableContext(cleanPath, Contexts[localPath]);
                    if (variableContext != null)
                    {
                        return variableContext;
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Failed to find VariableContext [" + path + "]\n" + e);
        }
        return null;
    }

    private void GenericHackMethod()
    {
        FindProperty<bool>(string.Empty, null);
        FindProperty<int>(string.Empty, null);
        FindProperty<uint>(string.Empty, null);
        FindProperty<long>(string.Empty, null);
        FindProperty<ulong>(string.Empty, null);
        FindProperty<short>(string.Empty, null);
        FindProperty<ushort>(string.Empty, null);
        FindProperty<byte>(string.Empty, null);
        FindProperty<sbyte>(string.Empty, null);
        FindProperty<decimal>(string.Empty, null);
        FindProperty<float>(string.Empty, null);
        FindProperty<double>(string.Empty, null);
        FindProperty<string>(string.Empty, null);
        FindProperty<IEnumerable<int>>(string.Empty, null);
        FindProperty<Dictionary<Consumable, int>>(string.Empty, null);
        FindProperty<DateTime>(string.Empty, null);
        FindProperty<Color>(string.Empty, null);
        FindProperty<UISpriteData>(string.Empty, null);
        FindProperty<Texture2D>(string.Empty, null);

        FindProperty<Vector2>(string.Empty, null);
        FindProperty<Vector3>(string.Empty, null);
        FindProperty<Vector4>(string.Empty, null);
        FindProperty<Transform>(string.Empty, null);
        FindProperty<Component>(string.Empty, null);
        FindProperty<GameObject>(string.Empty, null);
    }

    /// <summary>
    /// The old main context is replaced, and disposed if it is IDisposable, only when the new one
    /// differs by Equals; passing the current context again keeps it alive. The new context is
    /// never disposed here.
    /// </summary>
    public void SetContext(IContext context)
    {
        if (_context == null || !_context.Equals(context))
        {
            var disposable = _context as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            _context = context;
        }
    }

    /// <summary>
    /// Creates and registers a T under its type-name key. If the key is taken and forced is false,
    /// it warns and returns the existing context; if forced is true, the old one is replaced
    /// without being disposed.
    /// </summary>
    public static T AddContext<T>(bool forced = false) where T : Context, new()
    {
        var key = GetName<T>();
        var contexts = FirstInstance.Contexts;
        if (contexts.ContainsKey(key))
        {
            if (forced)
            {
                contexts[key] = new T();
            }
            else
            {
                Debug.LogWarning(" !!! Named Context [" + key + "] already existed.");
            }
            
        }
        else
        {
            contexts.Add(key, new T());
        }

        // Returns whatever is registered under the key after the branch above, whether new or
        // existing.
        return contexts[key] as T;
    }

	/// <summary>
	/// Registers a given instance under the key of T, not of the instance's runtime type; a taken
	/// key follows the same forced rules as the overload above.
	/// </summary>
	public static T AddContext<T>(Context context, bool forced = false) where T : Context
	{
		var key = GetName<T>();
		var contexts = FirstInstance.Contexts;
		if(contexts.ContainsKey(key))
		{
            if (forced)
            {
                contexts[key] = context;
            }
            else
            {
                Debug.LogWarning(" !!! Named Context [" + key + "] already existed.");
            }

        }
		else
		{
			contexts.Add(key, context);
		}

        return contexts[key] as T;
    }

    /// <summary>
    /// Does nothing unless an instance has already been cached, so it never triggers the
    /// FirstInstance search. Otherwise the main context is cleared and disposed through
    /// SetContext(null), every disposable named context is disposed, and the dictionary is emptied.
    /// </summary>
    public static void Clear()
    {
        if (_firstInstance != null)
        {
            FirstInstance.SetContext(null);
            var disposables = FirstInstance.Contexts.Values.Where(v => v is IDisposable).Cast<IDisposable>();
            foreach (var disposable in disposables)
            {
                disposable.Dispose();
            }

            FirstInstance.Contexts.Clear();
        }
    }

    /// <summary>
    /// Removes the entry without disposing it; a missing key is ignored.
    /// </summary>
    public static void RemoveContext<T>() where T : Context
    {
        var key = GetName<T>();
        if (FirstInstance.Contexts.ContainsKey(key))
        {
            FirstInstance.Contexts.Remove(key);
        }
    }

	/// <summary>
	/// The key comes from the instance's runtime type, so it matches GetName&lt;T&gt; only when T
	/// is that exact type.
	/// </summary>
	public static void RemoveContext(Context context)
	{
		var key = context.GetName();
		if (FirstInstance.Contexts.ContainsKey(key))
		{
			FirstInstance.Contexts.Remove(key);
		}
	}

	/// <summary>
	/// Returns null when no instance has been cached yet, without searching the scene or calling
	/// UIManager.
	/// </summary>
	public static T FindContext<T>() where T : Context
    {
        if (_firstInstance == null)
        {
            return null;
        }
		var key = GetName<T>();
        if (FirstInstance.Contexts.ContainsKey(key))
        {
            var context = FirstInstance.Contexts[key];
            return context as T;
        }
        return null;
    }

    /// <summary>
    /// Finds the named context of type T or, when absent, creates and registers a new one; creation
    /// goes through FirstInstance and may trigger its search.
    /// </summary>
    public static T GetContext<T>() where T : Context, new()
    {
        var n = FindContext<T>();
        if (n == null)
        {
            n = AddContext<T>();
        }
        return n;
    }

    /// <summary>
    /// Uses the same formula as ContextExtensions.GetName, so keys made from a type and from an
    /// instance agree; the full type name includes any namespace.
    /// </summary>
    public static string GetName<T>() where T : Context
    {
        return typeof(T).ToString().Replace("NData", string.Empty);
    }
    #endregion
}
