// Stand-in for QFramework's Singleton<T> and MonoSingleton<T>; instances are made through private
// constructors (reflection) and forgotten on UnityPlayer.OnReset.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace QFramework
{
    public interface ISingleton { void OnSingletonInit(); }

    internal static class SingletonResets
    {
        static readonly List<Action> sResets = new List<Action>();
        static SingletonResets() { UnityPlayer.OnReset += () => { lock (sResets) { foreach (var a in sResets) a(); sResets.Clear(); } }; }
        internal static void Track(Action reset) { lock (sResets) sResets.Add(reset); }
    }

    public abstract class Singleton<T> : ISingleton where T : Singleton<T>
    {
        protected static T mInstance;
        static readonly object sLock = new object();
        protected Singleton() { }

        public static T Instance
        {
            get
            {
                lock (sLock)
                {
                    if (mInstance == null)
                    {
                        // CreateInstance with nonPublic true also accepts a public parameterless
                        // constructor. QFramework's creator looks only for a non-public one and
                        // throws if there is none.
                        try { mInstance = (T)Activator.CreateInstance(typeof(T), true); }
                        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw(); }
                        SingletonResets.Track(() => mInstance = null);
                        mInstance.OnSingletonInit();
                    }
                    return mInstance;
                }
            }
        }
        public virtual void Dispose() { mInstance = null; }
        public virtual void OnSingletonInit() { }
    }

    public abstract class MonoSingleton<T> : MonoBehaviour, ISingleton where T : MonoSingleton<T>
    {
        protected static T mInstance;

        /// <summary>The live instance: an existing component of T, else a new GameObject named after T.</summary>
        public static T Instance
        {
            get
            {
                if (mInstance == null || mInstance.m_Destroyed)
                {
                    mInstance = null;
                    var found = FindObjectOfType<T>();
                    if (found == null)
                    {
                        found = new GameObject(typeof(T).Name).AddComponent<T>();
                        if (mInstance != null && !mInstance.m_Destroyed) return mInstance;  // set by Awake re-entry
                    }
                    mInstance = found;
                    SingletonResets.Track(() => mInstance = null);
                    mInstance.OnSingletonInit();
                }
                return mInstance;
            }
        }
        public virtual void OnSingletonInit() { }
        public virtual void Dispose() { Destroy(gameObject); }
        protected virtual void OnDestroy() { if (mInstance == this) mInstance = null; }
    }
}
