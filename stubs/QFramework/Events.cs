// Stand-in for QFramework's TypeEventSystem (events keyed by type) and its extension methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace QFramework
{
    public static class TypeEventSystem
    {
        static readonly Dictionary<Type, Delegate> sHandlers = new Dictionary<Type, Delegate>();
        static TypeEventSystem() { UnityPlayer.OnReset += () => { lock (sHandlers) sHandlers.Clear(); }; }

        sealed class Unregister : IDisposable
        {
            Action mAction;
            public Unregister(Action a) { mAction = a; }
            public void Dispose() { var a = mAction; mAction = null; if (a != null) a(); }
        }

        public static IDisposable Register<T>(Action<T> onReceive)
        {
            lock (sHandlers)
            {
                Delegate d;
                sHandlers.TryGetValue(typeof(T), out d);
                sHandlers[typeof(T)] = Delegate.Combine(d, onReceive);
            }
            return new Unregister(() => UnRegister(onReceive));
        }
        public static void UnRegister<T>(Action<T> onReceive)
        {
            lock (sHandlers)
            {
                Delegate d;
                if (sHandlers.TryGetValue(typeof(T), out d)) sHandlers[typeof(T)] = Delegate.Remove(d, onReceive);
            }
        }
        public static void Send<T>(T e)
        {
            Delegate d;
            lock (sHandlers) sHandlers.TryGetValue(typeof(T), out d);
            var a = d as Action<T>;
            if (a != null) a(e);
        }
        public static void Send<T>() where T : new() { Send(new T()); }
    }

    public static class ObjectExtension
    {
        public static bool IsNull<T>(this T selfObj) where T : class { return selfObj == null; }
        public static bool IsNotNull<T>(this T selfObj) where T : class { return selfObj != null; }
    }

    public static class StringExtension
    {
        public static bool IsNullOrEmpty(this string selfStr) { return string.IsNullOrEmpty(selfStr); }
        public static bool IsNotNullAndEmpty(this string selfStr) { return !string.IsNullOrEmpty(selfStr); }

        /// <summary>Parses a date text, or Unix seconds / milliseconds as local time; defaultValue if neither.</summary>
        public static DateTime ToDateTime(this string selfStr, DateTime defaultValue = default(DateTime))
        {
            long unix;
            if (long.TryParse(selfStr, NumberStyles.Integer, CultureInfo.InvariantCulture, out unix))
                return (unix > 100000000000L ? DateTimeOffset.FromUnixTimeMilliseconds(unix) : DateTimeOffset.FromUnixTimeSeconds(unix)).LocalDateTime;
            DateTime dt;
            return DateTime.TryParse(selfStr, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out dt) ? dt : defaultValue;
        }
    }
}
