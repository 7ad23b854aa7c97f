// Stand-in for NGUI's EventDelegate (NGUI can't be had here): a callback, or a target's method by name.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public bool oneShot;
    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] Parameter[] mParameters;
    Callback mCallback;

    // an argument of the target's method: the object itself, or the value of its field or property by name
    [System.Serializable]
    public class Parameter
    {
        public Object obj;
        public string field;

        public object Value(System.Type expectedType)
        {
            if (obj == null || string.IsNullOrEmpty(field))
            {
                if (expectedType == typeof(GameObject) && obj is Component) return ((Component)obj).gameObject;
                if (typeof(Component).IsAssignableFrom(expectedType) && obj is GameObject) return ((GameObject)obj).GetComponent(expectedType);
                return obj;
            }
            var t = obj.GetType();
            var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) return f.GetValue(obj);
            var p = t.GetProperty(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return p != null ? p.GetValue(obj, null) : null;
        }
    }

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCallback = call; }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    public bool Execute()
    {
        if (mCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName) && mParameters != null && mParameters.Length > 0)
        {
            foreach (var method in mTarget.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var ps = method.GetParameters();
                if (method.Name != mMethodName || ps.Length != mParameters.Length) continue;
                var args = new object[ps.Length];
                for (int i = 0; i < ps.Length; ++i) args[i] = mParameters[i].Value(ps[i].ParameterType);
                method.Invoke(mTarget, args);
                return true;
            }
            return false;
        }
        if (mCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
        {
            var m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (m != null) mCallback = (Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, m);
        }
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            var del = list[i];
            // NGUI's EventDelegate.Execute(list) skips a null entry, but this stub removes it from
            // the list.
            if (del == null)
            {
                list.RemoveAt(i);
                continue;
            }
            // There is no exception handling here, so an exception from a delegate stops the loop
            // and reaches the caller, whereas NGUI catches and logs it and goes on.
            del.Execute();
            if (i >= list.Count) break;
            if (list[i] != del) continue;
            if (del.oneShot) list.RemoveAt(i);
            else ++i;
        }
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        var del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
    {
        if (list == null) return null;
        foreach (var d in list)
            if (d != null && d.mCallback == callback) return d;
        var del = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(del);
        return del;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] != null && list[i].mCallback == callback)
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
