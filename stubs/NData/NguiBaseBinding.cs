// Stand-in for NData's NguiBaseBinding (NData can't be had here): a view component bound to a path in its data context.
using System;
using EZData;
using UnityEngine;

public class NguiBaseBinding : MonoBehaviour
{
    public string Path = string.Empty;

    protected bool ExcludeThisWhenSearchContext;
    bool _started;

    public virtual void Awake() { }

    public virtual void Start()
    {
        _started = true;
        UpdateBinding();
    }

    public virtual void OnEnable()
    {
        if (_started) UpdateBinding();
    }

    public virtual void OnDestroy() { Unbind(); }

    public void UpdateBinding()
    {
        Unbind();
        Bind();
        OnChange();
    }

    public void ForceUnbind() { Unbind(); }

    protected virtual void Bind() { }
    protected virtual void Unbind() { }
    protected virtual void OnChange() { }

    public string GetPath(string path = null) { return string.IsNullOrEmpty(path) ? Path : path; }

    // A leading '#' skips one data context up the hierarchy; the clean path drops those marks.
    public string GetFullCleanPath(string path)
    {
        return string.IsNullOrEmpty(path) ? string.Empty : path.TrimStart('#').Trim();
    }

    public NguiDataContext GetContext(string path)
    {
        var skip = 0;
        while (path != null && skip < path.Length && path[skip] == '#') skip++;
        var t = ExcludeThisWhenSearchContext ? transform.parent : transform;
        for (; t != null; t = t.parent)
        {
            foreach (var c in t.GetComponents<NguiDataContext>())
            {
                if (skip == 0) return c;
                skip--;
            }
        }
        return null;
    }

    protected Property<T> FindProperty<T>(string path)
    {
        var context = GetContext(path);
        return context != null ? context.FindProperty<T>(path, this) : null;
    }

    protected Property<T> FindProperty<T>(string path, Action onChange)
    {
        var property = FindProperty<T>(path);
        if (property != null && onChange != null) property.OnChange += onChange;
        return property;
    }

    protected Collection FindCollection(string path)
    {
        var context = GetContext(path);
        return context != null ? context.FindCollection(path, this) : null;
    }
}
