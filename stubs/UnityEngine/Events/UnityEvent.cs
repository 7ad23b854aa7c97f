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
        }

        protected void InvokePersistent(params object[] args)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (call.m_Target == null) continue;
                foreach (MethodInfo m in call.m_Target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name == call.m_MethodName && (n == 0 || n == args.Length))
                    {
                        m.Invoke(call.m_Target, n == 0 ? null : args);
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
