// Stand-in for UnityEngine.Events' UnityEvent family and UnityAction delegates (the engine can't be had here).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> listeners = new List<Delegate>();

        // the calls set in the editor: a method of an object, given the event's arguments when it takes them
        [SerializeField] private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        [Serializable]
        private class PersistentCall
        {
            [SerializeField] public Object m_Target;
            [SerializeField] public string m_MethodName;
            // EventDefined (0) passes the event's arguments; Void (1) none; Object, Int, Float, String, Bool (2…6) the argument set with the call
            [SerializeField] public int m_Mode;
            [SerializeField] public ArgumentCache m_Arguments = new ArgumentCache();
        }

        [Serializable]
        private class ArgumentCache
        {
            [SerializeField] public Object m_ObjectArgument;
            [SerializeField] public int m_IntArgument;
            [SerializeField] public float m_FloatArgument;
            [SerializeField] public string m_StringArgument;
            [SerializeField] public bool m_BoolArgument;
        }

        protected void InvokePersistent(params object[] args)
        {
            // Every saved call with a live target runs here, whereas Unity also skips calls
            // switched off in the editor.
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (call.m_Target == null) continue;
                object[] given = args;
                ArgumentCache a = call.m_Arguments;
                if (call.m_Mode == 1) given = new object[0];
                else if (call.m_Mode >= 2) given = new object[] { call.m_Mode == 2 ? a.m_ObjectArgument : call.m_Mode == 3 ? a.m_IntArgument : call.m_Mode == 4 ? a.m_FloatArgument : call.m_Mode == 5 ? (object)a.m_StringArgument : a.m_BoolArgument };
                foreach (MethodInfo m in call.m_Target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    // Methods are matched here by name and parameter count only, and a method with
                    // no parameters fits any mode; Unity looks the method up by the exact
                    // parameter types the call's mode needs, so a mismatch there finds nothing.
                    if (m.Name == call.m_MethodName && (ps.Length == 0 || ps.Length == given.Length))
                    {
                        // an int argument reaches a method that takes an enum as that enum's value
                        if (ps.Length == 1 && ps[0].ParameterType.IsEnum && given[0] is int) given = new object[] { Enum.ToObject(ps[0].ParameterType, given[0]) };
                        m.Invoke(call.m_Target, ps.Length == 0 ? null : given);
                        break;
                    }
                }
            }
        }

        protected void Add(Delegate call)
        {
            if (call != null)
            {
                listeners.Add(call);
            }
        }

        protected void Remove(Delegate call)
        {
            // Only the first matching listener is removed here, so one added twice needs two
            // removals; Unity's RemoveListener drops every copy at once.
            int i = listeners.FindIndex(d => Equals(d, call));
            if (i >= 0)
            {
                listeners.RemoveAt(i);
            }
        }

        protected List<T> Calls<T>() where T : Delegate
        {
            return listeners.ConvertAll(d => (T)d);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke()
        {
            InvokePersistent();
            foreach (var c in Calls<UnityAction>()) c();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (var c in Calls<UnityAction<T0>>()) c(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1)
        {
            InvokePersistent(arg0, arg1);
            foreach (var c in Calls<UnityAction<T0, T1>>()) c(arg0, arg1);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            InvokePersistent(arg0, arg1, arg2);
            foreach (var c in Calls<UnityAction<T0, T1, T2>>()) c(arg0, arg1, arg2);
        }
    }
}
