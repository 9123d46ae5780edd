// Stand-in for the Unity player's engine core: the scene registry, message calls by name (Awake, OnEnable,
// Start, Update, LateUpdate, OnDisable, OnDestroy), Invoke timers, deferred Destroy, and the main-thread
// SynchronizationContext that the frame loop pumps.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<Transform> Roots = new List<Transform>();
        internal static int Suspend;              // > 0 while the prefab builder assembles objects: no messages
        internal static readonly Stopwatch Clock = Stopwatch.StartNew();
        internal static double Now { get { return Clock.Elapsed.TotalSeconds; } }
        internal static LoopContext Context;
        internal static double LastActivity;      // clock time of the last await continuation run by the loop

        internal sealed class Timer { public MonoBehaviour Target; public string Name; public MethodInfo Method; public double Due, Rate; }
        internal static readonly List<Timer> Timers = new List<Timer>();
        static readonly List<KeyValuePair<Object, double>> sPendingDestroy = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> sMethods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        // ---- registry ----
        internal static IEnumerable<GameObject> Subtree(GameObject root)
        {
            var stack = new Stack<Transform>();
            stack.Push(root.transform);
            var list = new List<GameObject>();
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                list.Add(t.m_GameObject);
                for (int i = t.m_Children.Count - 1; i >= 0; i--) stack.Push(t.m_Children[i]);
            }
            return list;
        }
        internal static List<GameObject> AllObjects()
        {
            var l = new List<GameObject>();
            foreach (var r in Roots.ToArray()) l.AddRange(Subtree(r.m_GameObject));
            return l;
        }

        internal static void Reparent(Transform t, Transform p)
        {
            if (t.m_Parent == p) return;
            if (p != null && p.IsChildOf(t)) throw new InvalidOperationException("SetParent: would create a cycle");
            (t.m_Parent != null ? t.m_Parent.m_Children : Roots).Remove(t);
            t.m_Parent = p;
            (p != null ? p.m_Children : Roots).Add(t);
            Refresh(t.m_GameObject);
        }

        internal static void MakeRectTransform(GameObject go)
        {
            var old = go.transform;
            var rt = new RectTransform { m_GameObject = go, m_Parent = old.m_Parent, m_LocalScale = old.m_LocalScale };
            rt.m_Children.AddRange(old.m_Children);
            foreach (var c in rt.m_Children) c.m_Parent = rt;
            var sib = old.m_Parent != null ? old.m_Parent.m_Children : Roots;
            sib[sib.IndexOf(old)] = rt;
            go.m_Components[0] = rt;
            old.m_Destroyed = true;
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = new KeyValuePair<Type, string>(type, name + "/" + argc);
            MethodInfo m;
            lock (sMethods)
            {
                if (sMethods.TryGetValue(key, out m)) return m;
                for (var t = type; t != null && m == null && t != typeof(Object); t = t.BaseType)
                    foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length == argc && !mi.ContainsGenericParameters) { m = mi; break; }
                sMethods[key] = m;
            }
            return m;
        }

        /// <summary>Calls a parameterless message if the type has it; exceptions are logged, as Unity does.</summary>
        internal static void Call(Component c, string name)
        {
            var m = FindMethod(c.GetType(), name, 0);
            if (m != null) Run(c, m, null);
        }
        internal static bool CallWithArg(Component c, string name, object arg)
        {
            var m = FindMethod(c.GetType(), name, 1) ?? (arg == null ? FindMethod(c.GetType(), name, 0) : null);
            if (m == null) return false;
            Run(c, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
            return true;
        }
        static void Run(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Brings Awake/OnEnable/OnDisable of every behaviour under root in line with its active state.</summary>
        internal static void Refresh(GameObject root)
        {
            if (Suspend > 0) return;
            foreach (var go in Subtree(root))
                foreach (var c in go.m_Components.ToArray())
                {
                    var b = c as Behaviour;
                    if (b != null) Sync(b);
                }
        }
        internal static void Sync(Behaviour b)
        {
            if (Suspend > 0 || b.m_Destroyed || b.m_GameObject == null) return;
            bool active = b.m_GameObject.activeInHierarchy;
            if (active && !b.m_Awoken)
            {
                b.m_Awoken = true;
                Call(b, "Awake");
                if (b.m_Destroyed) return;
                active = b.m_GameObject.activeInHierarchy;
            }
            bool on = active && b.enabled && b.m_Awoken;
            if (on != b.m_OnSent)
            {
                b.m_OnSent = on;
                Call(b, on ? "OnEnable" : "OnDisable");
            }
        }

        // ---- Invoke timers ----
        internal static void AddTimer(MonoBehaviour target, string name, float time, double rate)
        {
            var m = FindMethod(target.GetType(), name, 0);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + name + " couldn't be called."); return; }
            Timers.Add(new Timer { Target = target, Name = name, Method = m, Due = Now + Math.Max(0f, time), Rate = rate });
        }

        static void RunTimers(double now)
        {
            var due = Timers.FindAll(t => t.Due <= now);
            due.Sort((a, b) => a.Due.CompareTo(b.Due));
            foreach (var t in due)
            {
                if (!Timers.Contains(t)) continue;            // cancelled meanwhile
                if (t.Target.m_Destroyed) { Timers.Remove(t); continue; }
                if (t.Rate < 0) Timers.Remove(t);
                else { t.Due += t.Rate; if (t.Due <= now) t.Due = now + t.Rate; }
                Run(t.Target, t.Method, null);
            }
        }

        // ---- Destroy ----
        internal static void QueueDestroy(Object o, float delay) { sPendingDestroy.Add(new KeyValuePair<Object, double>(o, Now + Math.Max(0f, delay))); }
        internal static bool HasDueDestroys(double now) { return sPendingDestroy.Exists(p => p.Value <= now); }

        static void RunDestroys(double now)
        {
            var due = sPendingDestroy.FindAll(p => p.Value <= now);
            sPendingDestroy.RemoveAll(p => p.Value <= now);
            foreach (var p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.m_Destroyed) return;
            var go = o as GameObject;
            var comp = o as Component;
            if (go != null)
            {
                var all = Subtree(go);
                foreach (var g in all)
                    foreach (var c in g.m_Components.ToArray())
                    {
                        var b = c as Behaviour;
                        if (b != null && b.m_OnSent) { b.m_OnSent = false; Call(b, "OnDisable"); }
                    }
                foreach (var g in all)
                    foreach (var c in g.m_Components.ToArray())
                    {
                        var b = c as Behaviour;
                        if (b != null && b.m_Awoken && !b.m_Destroyed) Call(b, "OnDestroy");
                    }
                var t = go.transform;
                (t.m_Parent != null ? t.m_Parent.m_Children : Roots).Remove(t);
                foreach (var g in all)
                {
                    g.m_Destroyed = true;
                    foreach (var c in g.m_Components) c.m_Destroyed = true;
                }
                Timers.RemoveAll(x => x.Target.m_Destroyed);
            }
            else if (comp != null)
            {
                if (comp is Transform) { Debug.LogError("Destroying the Transform component is not permitted: destroy the GameObject instead."); return; }
                var b = comp as Behaviour;
                if (b != null && b.m_OnSent) { b.m_OnSent = false; Call(b, "OnDisable"); }
                if (b != null && b.m_Awoken) Call(b, "OnDestroy");
                comp.m_Destroyed = true;
                comp.m_GameObject.m_Components.Remove(comp);
                Timers.RemoveAll(x => x.Target == comp);
            }
            else o.m_Destroyed = true;
        }

        // ---- the frame ----
        internal static void Frame()
        {
            if (Context == null) throw new InvalidOperationException("UnityPlayer.Start has not been called");
            if (SynchronizationContext.Current != Context) SynchronizationContext.SetSynchronizationContext(Context);
            double now = Now;
            // Unity clamps deltaTime to Time.maximumDeltaTime, a third of a second by default;
            // here a long stall between frames shows up in full, e.g. a 2 s pause gives deltaTime
            // 2.
            Time.deltaTime = (float)(now - Time.time);
            Time.time = (float)now;
            Time.frameCount++;

            Context.RunPending();

            var behaviours = new List<MonoBehaviour>();
            foreach (var go in AllObjects())
                if (go.activeInHierarchy)
                    foreach (var c in go.m_Components)
                    {
                        var mb = c as MonoBehaviour;
                        if (mb != null && mb.m_OnSent) behaviours.Add(mb);
                    }
            foreach (var b in behaviours)
                if (!b.m_Started && b.m_OnSent && !b.m_Destroyed) { b.m_Started = true; Call(b, "Start"); }
            foreach (var b in behaviours)
                if (b.m_OnSent && !b.m_Destroyed) Call(b, "Update");
            foreach (var b in behaviours)
                if (b.m_OnSent && !b.m_Destroyed) Call(b, "LateUpdate");

            RunTimers(Now);
            RunDestroys(Now);
        }

        /// <summary>Destroys everything and forgets timers and posted work (a fresh player).</summary>
        internal static void ResetAll()
        {
            foreach (var r in Roots.ToArray()) DestroyNow(r.m_GameObject);
            Roots.Clear();
            Timers.Clear();
            sPendingDestroy.Clear();
            Suspend = 0;
        }
    }

    /// <summary>Main-thread context: Post queues work for the next frame; code after await resumes on the loop.</summary>
    internal sealed class LoopContext : SynchronizationContext
    {
        readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> mQueue = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();
        internal readonly int ThreadId = Thread.CurrentThread.ManagedThreadId;
        internal int AsyncOps;   // async void methods started and not finished

        public override void Post(SendOrPostCallback d, object state) { mQueue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state)); }
        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread.ManagedThreadId == ThreadId) { d(state); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(_ => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } }, null);
                done.Wait();
            }
            if (error != null) throw new TargetInvocationException(error);
        }
        public override SynchronizationContext CreateCopy() { return this; }
        public override void OperationStarted() { Interlocked.Increment(ref AsyncOps); }
        public override void OperationCompleted() { Interlocked.Decrement(ref AsyncOps); }
        internal bool IsEmpty { get { return mQueue.IsEmpty; } }

        /// <summary>Runs the work queued before this call; later posts wait for the next frame.</summary>
        internal void RunPending()
        {
            int n = mQueue.Count;
            KeyValuePair<SendOrPostCallback, object> item;
            while (n-- > 0 && mQueue.TryDequeue(out item))
            {
                // Await continuations (delegates of the runtime library) count as activity for Settle;
                // repeating timers posted by other stand-ins do not.
                var dt = item.Key.Method.DeclaringType;
                if (dt != null && dt.Assembly == typeof(object).Assembly) Engine.LastActivity = Engine.Now;
                try { item.Key(item.Value); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
