// Stand-in for NData's NguiDataContext (NData can't be had here): the component that gives bindings below it their context.
using System;
using EZData;
using UnityEngine;

public class NguiDataContext : MonoBehaviour
{
    protected IContext _context;

    public virtual Property<T> FindProperty<T>(string path, NguiBaseBinding binding)
    {
        return _context != null ? _context.FindProperty<T>(Clean(path, binding), binding) : null;
    }

    public virtual Property<int> FindEnumProperty(string path, NguiBaseBinding binding)
    {
        return _context != null ? _context.FindEnumProperty(Clean(path, binding), binding) : null;
    }

    public virtual Collection FindCollection(string path, NguiBaseBinding binding)
    {
        return _context != null ? _context.FindCollection(Clean(path, binding), binding) : null;
    }

    public virtual Delegate FindCommand(string path, NguiBaseBinding binding)
    {
        return _context != null ? _context.FindCommand(Clean(path, binding), binding) : null;
    }

    public virtual T FindSubContext<T>(string path, NguiBaseBinding binding) where T : Context
    {
        return GetSubContext<T>(Clean(path, binding), _context);
    }

    public virtual VariableContext FindVariableContext(string path, NguiBaseBinding binding)
    {
        return GetVariableContext(Clean(path, binding), _context);
    }

    protected static T GetSubContext<T>(string path, IContext context) where T : Context
    {
        var c = context as Context;
        return c != null ? c.FindContext(path) as T : null;
    }

    protected static VariableContext GetVariableContext(string path, IContext context)
    {
        var c = context as Context;
        return c != null ? c.FindVariableContext(path) : null;
    }

    static string Clean(string path, NguiBaseBinding binding)
    {
        return binding != null ? binding.GetFullCleanPath(path) : path;
    }
}
