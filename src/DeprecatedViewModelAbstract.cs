/*
 * Gives screens reflection-based lookup of commands, collections and properties by name, plus
 * passes that refresh or detach the NGUI bindings under the object. Start marks the screen
 * initialized, which makes child UIButtonEVTELIX components re-evaluate once; gamepad readiness is
 * announced only when the screen is both shown and initialized. Awake clears the binding caches
 * before the base runs, so lookups cached by earlier screens are not reused.
 */
using System;
using System.Linq;
using System.Reflection;
using EZData;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Class that looks up commands, collections and properties and updates bindings
/// </summary>
public class DeprecatedViewModelAbstract : NguiScreenController
{
    #region Root context access

    private N2ORootContext rootContext;
    protected N2ORootContext RootContext
    {
        get
        {
            // Cached after the first successful find; while no N2ORootContext exists, every access
            // searches the scene again.
            if (rootContext == null)
                rootContext = FindObjectOfType(typeof(N2ORootContext)) as N2ORootContext;
            return rootContext;
        }
    }

    #endregion

    private bool initialized;
    public bool Initialized
    {
        get
        {
            return this.initialized;
        }

        private set
        {
            var fire = this.initialized != value;
            this.initialized = value;

            // Only a change to true goes on; setting true twice or setting false fires nothing.
            if (!fire || !this.initialized)
            {
                return;
            }

            if (this.IsNullOrInactive())
            {
                return;
            }

            var allBindings = gameObject.GetComponentsInChildren<UIButtonEVTELIX>();
            for (int i = 0; i < allBindings.Length; i++)
            {
                allBindings[i].FireOnChange();
            }
        }
    }

    private const BindingFlags COMMAND_BINDING_FLAGS = BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

    sealed protected override void Awake()
    {
        StaticBindingAbstract.ClearCache();
        GetComponentWrapper.CleanCache(null);
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
        this.Initialized = true;
    }

    public static event Action<ScreenController> OnGamepadCheckReady;

    protected void FireGamepadCheckReady()
    {
        if (this.Shown && this.Initialized)
        {
            OnGamepadCheckReady.Fire(this);
        }
    }

    public MethodInfo FindCommand(string commandName, params Type[] commandParameters)
    {
        Type type = this.GetType();
        // DeclaredOnly limits the search to methods declared on the runtime type itself, public or
        // not, so commands inherited from base classes are not found.
        var methods = type.GetMethods(COMMAND_BINDING_FLAGS);
        foreach (var methodInfo in methods)
        {
            if (!methodInfo.Name.Equals(commandName)) continue;

            var parameters = methodInfo.GetParameters();

            // Types must match exactly and in order: FindCommand("Buy", typeof(int)) skips
            // Buy(long) and Buy(int, int), and passing no types matches only a parameterless
            // overload.
            if (!IsParametersMatch(parameters, commandParameters)) continue;

            return methodInfo;
        }

        return null;
    }

    private static bool IsParametersMatch(ParameterInfo[] parameters, Type[] types)
    {
        if (parameters.Length != types.Length)
            return false;

        for (int i = 0; i < parameters.Length; i++)
        {
            var parameter = parameters[i];
            if (parameter.ParameterType != types[i])
                return false;
        }

        return true;
    }

    public EZData.Collection FindCollection(string collectionPath)
    {
        Type myType = this.GetType();
        // GetField(string) sees only public fields; a field holding anything other than an
        // EZData.Collection yields null.
        FieldInfo finfo = myType.GetField(collectionPath);
        if (finfo != null)
        {
            var obj = finfo.GetValue(this);
            if (obj is EZData.Collection)
            {
                return finfo.GetValue(this) as EZData.Collection;
            }
        }

        return null;
    }

    public Property<T> FindProperty<T>(string propertyPath)
    {
        // Dotted paths recurse one segment at a time: "car.speed" reads field car as a
        // VariableContext and asks its BaseValue for "speed", so "a.b.c" resolves through two
        // contexts; a missing context or empty BaseValue gives null.
        if (propertyPath.Contains("."))
        {
            var index = propertyPath.IndexOf(".", StringComparison.Ordinal);
            var fieldName = propertyPath.Substring(0, index);
            propertyPath = propertyPath.Substring(index + 1);

            var stackedContext = this.FindVariableContext(fieldName);

            if (stackedContext != null && stackedContext.BaseValue != null)
            {
                return stackedContext.BaseValue.FindProperty<T>(propertyPath);
            }
            else
            {
                return null;
            }
        }

        Type myType = this.GetType();
        FieldInfo finfo = myType.GetField(propertyPath);

        if (finfo != null)
        {
            var obj = finfo.GetValue(this);
            // The as cast yields null when T differs, e.g. a Property<int> field requested as
            // Property<float>.
            return obj as Property<T>;
        }

        return null;
    }

    public EZData.VariableContext FindVariableContext(string path)
    {
        Type myType = this.GetType();
        var finfo = myType.GetField(path);

        if (finfo != null)
        {
            var obj = finfo.GetValue(this);
            return obj as VariableContext;
        }
        return null;
    }

    public void UpdateBindings()
    {
        var bindings = gameObject.SlowlyGetRecoursivelyAllObjectsByType<NguiBinding>();
        if (bindings == null) return;

        for (var i = 0; i < bindings.Length; i++)
        {
            var binding = bindings[i];
            if (binding == null)
            {
                continue;
            }

            // Disabled or inactive bindings are skipped and keep their old values until a later
            // pass finds them enabled.
            if (!binding.isActiveAndEnabled)
            {
                continue;
            }

            binding.UpdateBinding();
        }
    }

    public void UnbindAll()
    {
        var bindings = gameObject.SlowlyGetRecoursivelyAllObjectsByType<NguiBindingExtended>();
        if (bindings == null) return;
        for (int i = 0; i < bindings.Length; i++)
        {
            // Unlike UpdateBindings, inactive bindings are included; only null entries are
            // skipped.
            if (bindings[i] != null)
            {
                bindings[i].ForceUnbind();
            }
        }
    }
}
