// Stand-in for Unity's Android Java bridge (AndroidJavaObject, AndroidJavaClass) and for the Android
// app side it talks to (a device; WeChat is a sign-in service): the "Java side" records every call and
// prints each method call to the player's output, answers the app version (setting GAME_APP_VERSION,
// default 1.0.0), and answers a WeChat logon with an auth code sent back to Unity the way
// UnityPlayer.UnitySendMessage does, on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    /// <summary>Thrown as a Java exception would be, e.g. for a method the Java side lacks.</summary>
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    /// <summary>A Java object reference. Calls go to the Android side stand-in.</summary>
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>The Java class name of the object.</summary>
        public string ClassName { get; protected set; }

        public AndroidJavaObject(string className, params object[] args)
        {
            ClassName = className;
            AndroidSide.Record(className, "<init>", args);
        }

        protected AndroidJavaObject()
        {
        }

        /// <summary>A reference to an object the Java side made itself (not a Unity-side "new").</summary>
        internal static AndroidJavaObject JavaMade(string className)
        {
            return new AndroidJavaObject { ClassName = className };
        }

        public void Call(string methodName, params object[] args)
        {
            AndroidSide.Invoke(this, methodName, args, false);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return Cast<ReturnType>(AndroidSide.Invoke(this, methodName, args, false));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            AndroidSide.Invoke(this, methodName, args, true);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return Cast<ReturnType>(AndroidSide.Invoke(this, methodName, args, true));
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return Cast<FieldType>(AndroidSide.GetStatic(ClassName, fieldName));
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            return ClassName;
        }

        private static T Cast<T>(object value)
        {
            return value == null ? default(T) : (T)value;
        }
    }

    /// <summary>A Java class: static members only.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            ClassName = className;
        }
    }

    /// <summary>One call made from Unity to the Java side.</summary>
    public class AndroidCall
    {
        public string ClassName;
        public string Method;
        public object[] Args;

        public override string ToString()
        {
            return Method + "(" + string.Join(",", Args.Select(a => a == null ? "null" : a.ToString())) + ")";
        }
    }

    /// <summary>
    /// The Android app side: the player class com.unity3d.player.UnityPlayer with its
    /// currentActivity, and the app's activity methods the game's bridge calls.
    /// </summary>
    public static class AndroidSide
    {
        public const string PlayerClass = "com.unity3d.player.UnityPlayer";
        public const string ActivityClass = "com.unity3d.player.UnityPlayerActivity";
        /// <summary>Object and method the app's WeChat entry activity sends the auth code to.</summary>
        public const string BridgeObject = "BridgeAndroid";
        public const string WeChatLogonCallback = "OnWeChatLogon";

        /// <summary>Every call from Unity, in order (constructors as "&lt;init&gt;").</summary>
        public static readonly List<AndroidCall> Calls = new List<AndroidCall>();
        /// <summary>The last WeChat auth code handed to Unity.</summary>
        public static string LastAuthCode;

        private static AndroidJavaObject activity;

        /// <summary>Activity methods that only start something on the device (other apps, views).</summary>
        private static readonly HashSet<string> VoidMethods = new HashSet<string>
        {
            "openGameCenter", "openMiniProgram", "openMoGu", "openMoneyTask", "openYuWan", "jumpAdDetail",
            "setTitle", "setTitleBarColor", "wxShareImg", "showView"
        };

        static AndroidSide()
        {
            UnityPlayer.OnReset += () =>
            {
                Calls.Clear();
                LastAuthCode = null;
                activity = null;
            };
        }

        /// <summary>Calls the Unity side like UnityPlayer.UnitySendMessage: on the next frame.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            Post(() =>
            {
                var go = GameObject.Find(objectName);
                if (go == null) Debug.Log("UnitySendMessage: object " + objectName + " not found");
                else go.SendMessage(methodName, message);
            });
        }

        internal static void Record(string className, string method, object[] args)
        {
            Calls.Add(new AndroidCall { ClassName = className, Method = method, Args = args ?? new object[0] });
        }

        internal static object GetStatic(string className, string field)
        {
            Record(className, "get:" + field, null);
            if (className == PlayerClass && field == "currentActivity")
                return activity ?? (activity = AndroidJavaObject.JavaMade(ActivityClass));
            throw new AndroidJavaException("java.lang.NoSuchFieldError: " + className + "." + field);
        }

        internal static object Invoke(AndroidJavaObject target, string method, object[] args, bool isStatic)
        {
            Record(target.ClassName, method, args);
            Debug.Write("Android", Calls[Calls.Count - 1]);
            if (target.ClassName == ActivityClass && !isStatic)
            {
                switch (method)
                {
                    case "getVersionName":
                        return Environment.GetEnvironmentVariable("GAME_APP_VERSION") ?? "1.0.0";
                    case "weChatLogon":
                        // The WeChat app authorises and its entry activity sends the code to Unity.
                        LastAuthCode = "wx" + Guid.NewGuid().ToString("N").Substring(0, 24);
                        UnitySendMessage(BridgeObject, WeChatLogonCallback, LastAuthCode);
                        return null;
                    case "newAdContainer":
                        return AndroidJavaObject.JavaMade("android.widget.FrameLayout");
                }
                if (VoidMethods.Contains(method)) return null;
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: " + target.ClassName + "." + method);
        }

        private static void Post(Action action)
        {
            var context = SynchronizationContext.Current;
            if (context != null) context.Post(_ => action(), null);
            else action();
        }
    }
}
