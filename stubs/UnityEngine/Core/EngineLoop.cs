// Stand-in for the engine's player loop: the host API the player program and tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        sealed class Messages
        {
            public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;
        }

        sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public double Due;
            public float Rate;
            public bool Cancelled;
        }

        sealed class PendingDestroy
        {
            public Object Target;
            public double Due;
        }

        const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        static readonly Dictionary<Type, Messages> s_Messages = new Dictionary<Type, Messages>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static double s_Time, s_UnscaledTime, s_FixedTime;

        /// <summary>
        /// Each frame advances time by exactly this fixed step, so deltaTime is the same every
        /// frame; Unity measures the real time that passed between frames.
        /// </summary>
        public static float FrameStep { get; set; } = 1f / 30f;

        public static void RunFrame()
        {
            Time.frameCount++;
            float unscaled = FrameStep;
            float dt = Mathf.Min(unscaled, Time.maximumDeltaTime) * Time.timeScale;
            s_UnscaledTime += unscaled;
            s_Time += dt;
            Time.s_UnscaledDeltaTime = unscaled;
            Time.s_UnscaledTime = (float)s_UnscaledTime;
            Time.s_DeltaTime = dt;
            Time.s_Time = (float)s_Time;
            SceneManager.ProcessAsyncLoads();
            RunStarts();
            float fdt = Time.fixedDeltaTime;
            while (fdt > 0f && s_FixedTime + fdt <= s_Time + 1e-6)
            {
                s_FixedTime += fdt;
                Time.s_FixedTime = (float)s_FixedTime;
                Time.s_InFixedStep = true;
                try
                {
                    RunStarts();
                    CallAll(m => m.FixedUpdate);
                    ResumeCoroutines(2);
                }
                finally
                {
                    Time.s_InFixedStep = false;
                }
            }
            RunStarts();
            CallAll(m => m.Update);
            ResumeCoroutines(1);
            RunInvokes();
            CallAll(m => m.LateUpdate);
            // These coroutines resume right after LateUpdate and before the pending destroys below
            // are carried out. So an object passed to Destroy during LateUpdate still exists when
            // a WaitForEndOfFrame resumes. In Unity, objects are destroyed before rendering and
            // WaitForEndOfFrame resumes after rendering, so there the object is already gone.
            ResumeCoroutines(3);
            ProcessDestroys();
            UI.LayoutGroup.UpdateLayouts();
            Sweep();
        }

        public static void Run(float seconds)
        {
            double end = s_UnscaledTime + seconds - 1e-6;
            while (s_UnscaledTime < end) RunFrame();
        }

        // the player quits, or its input ends
        public static void Quit() { Application.End(); }

        public static IList<GameObject> RootObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in s_Objects)
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null) list.Add(go);
            return list;
        }

        public static void Reset()
        {
            foreach (GameObject go in RootObjects()) DestroyNow(go);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_Time = s_UnscaledTime = s_FixedTime = 0;
            Time.Reset();
            SceneManager.ResetState();
            Application.ResetState();
            PlayerPrefs.ResetCache();
        }

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static GameObject[] LiveObjects()
        {
            List<GameObject> list = new List<GameObject>(s_Objects.Count);
            foreach (GameObject go in s_Objects)
                if (!go.m_Destroyed) list.Add(go);
            return list.ToArray();
        }

        internal static int RootIndex(Transform t)
        {
            int i = 0;
            foreach (GameObject go in s_Objects)
            {
                if (go.m_Destroyed || go.m_Transform.m_Parent != null) continue;
                if (go.m_Transform == t) return i;
                i++;
            }
            return -1;
        }

        static void Sweep()
        {
            s_Objects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Coroutines.RemoveAll(c => c.m_Done);
            s_Invokes.RemoveAll(e => e.Cancelled);
        }

        // Components

        internal static Component AddComponent(GameObject go, Type type, bool lifecycle)
        {
            if (go.m_Destroyed) return null;
            if (type == typeof(Transform)) return go.m_Transform;
            if (type == typeof(RectTransform))
            {
                if (!(go.m_Transform is RectTransform)) ReplaceWithRect(go);
                return go.m_Transform;
            }
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent asking for invalid type " + type.Name);
                return null;
            }
            if (type.IsDefined(typeof(DisallowMultipleComponent), true) && go.GetComponent(type) != null)
            {
                Debug.LogWarning("The component " + type.Name + " can't be added because " + go.name + " already contains the same component.");
                return null;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && !req.IsAbstract && go.GetComponent(req) == null) AddComponent(go, req, lifecycle);
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(go, c);
            if (lifecycle && c is MonoBehaviour mb) Refresh(mb);
            return c;
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
        }

        static void ReplaceWithRect(GameObject go)
        {
            Transform old = go.m_Transform;
            RectTransform rt = new RectTransform();
            rt.m_GameObject = go;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            rt.m_Children = old.m_Children;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            foreach (Transform c in rt.m_Children) c.m_Parent = rt;
            rt.localPosition = old.m_LocalPosition;
            go.m_Components[0] = rt;
            go.m_Transform = rt;
            old.m_Destroyed = true;
        }

        internal static IEnumerable<GameObject> Subtree(GameObject root, bool includeInactive)
        {
            if (!includeInactive && !root.activeInHierarchy) yield break;
            Stack<Transform> stack = new Stack<Transform>();
            stack.Push(root.m_Transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                if (t.m_GameObject.m_Destroyed) continue;
                if (!includeInactive && !t.m_GameObject.m_ActiveSelf) continue;
                yield return t.m_GameObject;
                for (int i = t.m_Children.Count - 1; i >= 0; i--) stack.Push(t.m_Children[i]);
            }
        }

        internal static IEnumerable<Component> ComponentsInChildren(GameObject go, Type type, bool includeInactive)
        {
            foreach (GameObject g in Subtree(go, includeInactive))
                foreach (Component c in g.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
        }

        internal static IEnumerable<Component> ComponentsInParent(GameObject go, Type type, bool includeInactive)
        {
            for (Transform t = go.m_Transform; t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy) continue;
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool first)
        {
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static void Reparent(Transform t, Transform p, int handle)
        {
            GameObject go = t.m_GameObject;
            bool wasActive = go.activeInHierarchy;
            if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
            t.m_Parent = p;
            if (p != null) p.m_Children.Add(t);
            else go.m_SceneHandle = handle;
            if (wasActive != go.activeInHierarchy) RefreshTree(go);
        }

        // Life cycle

        static Messages MessagesOf(Type type)
        {
            Messages m;
            if (s_Messages.TryGetValue(type, out m)) return m;
            m = new Messages
            {
                Awake = FindMethod(type, "Awake", null, true),
                OnEnable = FindMethod(type, "OnEnable", null, true),
                Start = FindMethod(type, "Start", null, true),
                Update = FindMethod(type, "Update", null, true),
                LateUpdate = FindMethod(type, "LateUpdate", null, true),
                FixedUpdate = FindMethod(type, "FixedUpdate", null, true),
                OnDisable = FindMethod(type, "OnDisable", null, true),
                OnDestroy = FindMethod(type, "OnDestroy", null, true),
            };
            s_Messages[type] = m;
            return m;
        }

        static MethodInfo FindMethod(Type type, string name, object arg, bool noArgsOnly)
        {
            string key = type.FullName + "|" + name + "|" + (noArgsOnly ? "-" : arg == null ? "null" : arg.GetType().FullName);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            MethodInfo fallback = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(AllInstance))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = mi.GetParameters();
                    if (ps.Length == 0)
                    {
                        if (noArgsOnly || arg == null) { found = mi; break; }
                        if (fallback == null) fallback = mi;
                    }
                    else if (!noArgsOnly && ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
                    {
                        found = mi;
                        break;
                    }
                }
                if (found != null) break;
            }
            found = found ?? fallback;
            s_Methods[key] = found;
            return found;
        }

        static object Call(object target, MethodInfo m, object arg = null)
        {
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static object CallByName(MonoBehaviour target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name, arg, false);
            if (m == null)
            {
                Debug.LogError("Method " + name + " not found on " + target.GetType().Name);
                return null;
            }
            return Call(target, m, arg);
        }

        internal static bool SendMessage(GameObject go, string name, object arg)
        {
            bool any = false;
            if (!go.activeInHierarchy) return false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = FindMethod(c.GetType(), name, arg, false);
                if (m == null) continue;
                any = true;
                Call(c, m, arg);
            }
            return any;
        }

        internal static void Refresh(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.m_Destroyed || mb.m_GameObject == null) return;
            GameObject go = mb.m_GameObject;
            if (!go.activeInHierarchy)
            {
                if (mb.m_OnEnableCalled)
                {
                    mb.m_OnEnableCalled = false;
                    Call(mb, MessagesOf(mb.GetType()).OnDisable);
                }
                StopAllCoroutines(mb);
                return;
            }
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, MessagesOf(mb.GetType()).Awake);
                if (mb.m_Destroyed) return;
            }
            bool should = mb.m_Enabled && go.activeInHierarchy;
            if (should && !mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = true;
                Call(mb, MessagesOf(mb.GetType()).OnEnable);
            }
            else if (!should && mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = false;
                Call(mb, MessagesOf(mb.GetType()).OnDisable);
            }
        }

        internal static void RefreshTree(GameObject root)
        {
            foreach (GameObject go in new List<GameObject>(Subtree(root, true)))
                foreach (Component c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) Refresh(mb);
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 16; pass++)
            {
                List<MonoBehaviour> pending = new List<MonoBehaviour>();
                foreach (MonoBehaviour mb in s_Behaviours)
                    if (!mb.m_Started && !mb.m_Destroyed && mb.m_OnEnableCalled) pending.Add(mb);
                if (pending.Count == 0) return;
                foreach (MonoBehaviour mb in pending)
                {
                    if (mb.m_Started || mb.m_Destroyed || !mb.m_OnEnableCalled) continue;
                    mb.m_Started = true;
                    object r = Call(mb, MessagesOf(mb.GetType()).Start);
                    if (r is IEnumerator e && mb.m_GameObject.activeInHierarchy) StartCoroutine(mb, e, "Start");
                }
            }
        }

        static void CallAll(Func<Messages, MethodInfo> pick)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_OnEnableCalled) continue;
                MethodInfo m = pick(MessagesOf(mb.GetType()));
                if (m != null) Call(mb, m);
            }
        }

        // Destruction

        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_Destroys.Add(new PendingDestroy { Target = obj, Due = t > 0f ? s_Time + t : -1 });
        }

        static void ProcessDestroys()
        {
            for (int pass = 0; pass < 16 && s_Destroys.Count > 0; pass++)
            {
                List<PendingDestroy> due = s_Destroys.FindAll(d => d.Due <= s_Time + 1e-6);
                if (due.Count == 0) return;
                s_Destroys.RemoveAll(d => due.Contains(d));
                foreach (PendingDestroy d in due) DestroyNow(d.Target);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.m_Destroyed) return;
            if (o is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>(Subtree(go, true));
                foreach (GameObject g in tree)
                    foreach (Component c in g.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_OnEnableCalled)
                        {
                            mb.m_OnEnableCalled = false;
                            Call(mb, MessagesOf(mb.GetType()).OnDisable);
                        }
                foreach (GameObject g in tree)
                    foreach (Component c in g.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed)
                            Call(mb, MessagesOf(mb.GetType()).OnDestroy);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components)
                    {
                        c.m_Destroyed = true;
                        if (c is MonoBehaviour mb) StopOwned(mb);
                    }
                    g.m_Destroyed = true;
                }
                Transform p = go.m_Transform.m_Parent;
                if (p != null) p.m_Children.Remove(go.m_Transform);
            }
            else if (o is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.m_OnEnableCalled)
                    {
                        mb.m_OnEnableCalled = false;
                        Call(mb, MessagesOf(mb.GetType()).OnDisable);
                    }
                    if (mb.m_Awoken) Call(mb, MessagesOf(mb.GetType()).OnDestroy);
                    StopOwned(mb);
                }
                c.m_Destroyed = true;
                c.m_GameObject?.m_Components.Remove(c);
            }
            else
            {
                o.m_Destroyed = true;
            }
        }

        static void StopOwned(MonoBehaviour mb)
        {
            StopAllCoroutines(mb);
            CancelInvoke(mb, null);
        }

        // Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.m_Done = true;
                    return;
                }
                if (c.m_Done) return;
                if (!moved)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) c.m_Done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    c.m_Stack.Push(nested);
                    continue;
                }
                c.m_Wait = y;
                c.m_WaitFrame = Time.frameCount;
                if (y is WaitForSeconds w) c.m_WaitUntil = (float)(s_Time + w.m_Seconds);
                return;
            }
        }

        // phase 1: after Update, 2: after a fixed step, 3: end of frame
        static bool Ready(Coroutine c, int phase)
        {
            object y = c.m_Wait;
            if (y is WaitForFixedUpdate) return phase == 2;
            if (y is WaitForEndOfFrame) return phase == 3;
            if (phase != 1) return false;
            if (y is Coroutine child) return child.m_Done;
            if (Time.frameCount <= c.m_WaitFrame) return false;
            if (y is WaitForSeconds) return s_Time + 1e-6 >= c.m_WaitUntil;
            if (y is AsyncOperation op) return op.isDone;
            return true;
        }

        static void ResumeCoroutines(int phase)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                MonoBehaviour o = c.m_Owner;
                if (o.m_Destroyed || o.m_GameObject == null || !o.m_GameObject.activeInHierarchy)
                {
                    c.m_Done = true;
                    continue;
                }
                if (Ready(c, phase)) Step(c);
            }
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in s_Coroutines)
                if (c.m_Owner == (object)owner && c.m_Routine == routine) c.m_Done = true;
        }

        internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && routine.m_Owner == (object)owner) routine.m_Done = true;
        }

        internal static void StopCoroutine(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in s_Coroutines)
                if (c.m_Owner == (object)owner && c.m_MethodName == methodName) c.m_Done = true;
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines)
                if (c.m_Owner == (object)owner) c.m_Done = true;
        }

        // Invoke

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Due = s_Time + time, Rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (e.Owner == (object)owner && (method == null || e.Method == method)) e.Cancelled = true;
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (!e.Cancelled && e.Owner == (object)owner && (method == null || e.Method == method)) return true;
            return false;
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Cancelled) continue;
                if (e.Owner.m_Destroyed) { e.Cancelled = true; continue; }
                if (s_Time + 1e-6 < e.Due) continue;
                if (e.Rate < 0f) e.Cancelled = true;
                else e.Due = e.Rate > 0f ? e.Due + e.Rate : s_Time;
                // With a null argument, FindMethod first looks for a parameterless method. Failing
                // that, it accepts a method with one reference-type parameter, which is then
                // called with null. Unity's Invoke calls only parameterless methods.
                CallByName(e.Owner, e.Method, null);
            }
        }
    }
}
