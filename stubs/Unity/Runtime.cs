// Stand-in for UnityEngine runtime services: Time, Debug/ILogger (to stderr), SystemInfo, Application,
// Resources (files under the output dir's Resources/), TextAsset, Sprite, Texture2D.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// unscaledTime and unscaledDeltaTime give the same values as time and deltaTime here, whereas
    /// in Unity they ignore Time.timeScale and can differ from the scaled values.
    /// </summary>
    public static class Time
    {
        /// <summary>Seconds since UnityPlayer.Start, taken at the start of the current frame.</summary>
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get { return time; } }
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)Engine.Now; } }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        void Log(object message);
        void Log(string tag, object message);
        void LogWarning(string tag, object message);
        void LogError(string tag, object message);
        void LogException(Exception exception);
    }

    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public void Log(object message) { if (logEnabled) Debug.Write("Log", message); }
        public void Log(string tag, object message) { if (logEnabled) Debug.Write("Log", tag + ": " + message); }
        public void LogWarning(string tag, object message) { if (logEnabled) Debug.Write("Warning", tag + ": " + message); }
        public void LogError(string tag, object message) { if (logEnabled) Debug.Write("Error", tag + ": " + message); }
        /// <summary>
        /// Unlike this class's other methods, this one ignores logEnabled; Unity's Logger drops
        /// exceptions too when logging is off.
        /// </summary>
        public void LogException(Exception exception) { Debug.LogException(exception); }
    }

    /// <summary>Logs go to stderr (never stdout, which carries the screen); errors are also kept in UnityPlayer.Errors.</summary>
    public static class Debug
    {
        public static ILogger unityLogger { get; } = new Logger();
        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogFormat(string format, params object[] args) { Write("Log", string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error", string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning", string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("Exception", exception); }

        internal static void Write(string level, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Error.WriteLine("[" + level + "] " + text);
            if (level == "Error" || level == "Exception") UnityPlayer.AddError(level + ": " + text);
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The SystemInfo properties return fixed strings whatever machine runs this, whereas Unity
        /// reports the actual device.
        /// </summary>
        public static string deviceModel { get { return "Xiaomi MI 8"; } }
        public static string operatingSystem { get { return "Android OS 10 / API-29 (QKQ1.190828.002/V12.0.3.0.QEACNXM)"; } }
        public static string deviceName { get { return "MI 8"; } }
        public static string deviceUniqueIdentifier { get { return "5f1d2a9c3b7e4e6d8a0b1c2d3e4f5a6b"; } }
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static string persistentDataPath { get { return UnityPlayer.PersistentDataPath; } }
        /// <summary>
        /// The platform is always Android and the platform always counts as mobile here, wherever
        /// this runs.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isMobilePlatform { get { return true; } }
        /// <summary>
        /// This only logs a line; in Unity, Quit closes the player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    public class TextAsset : Object
    {
        readonly string m_Text;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Text = text ?? ""; }
        public string text { get { return m_Text; } }
        /// <summary>
        /// The text is re-encoded as UTF-8 here, whereas Unity returns the asset's raw bytes, which
        /// differ for binary data.
        /// </summary>
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(m_Text); } }
        public override string ToString() { return m_Text; }
    }

    public class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public static class ImageConversion
    {
        /// <summary>Takes the size from PNG or JPEG data (no pixels are kept); false if the data is neither.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                tex.width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                tex.height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
                return true;
            }
            if (data[0] == 0xFF && data[1] == 0xD8)
                for (int i = 2; i + 9 < data.Length;)
                {
                    if (data[i] != 0xFF) { i++; continue; }
                    int marker = data[i + 1], len = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        tex.height = (data[i + 5] << 8) | data[i + 6];
                        tex.width = (data[i + 7] << 8) | data[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            return false;
        }
    }

    /// <summary>A sprite is only its name here; art that the game does not ship is a blank placeholder.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
        internal static Sprite Placeholder(string name) { return new Sprite { name = name ?? "", rect = new Rect(0, 0, 100, 100) }; }
    }

    public static class Resources
    {
        /// <summary>TextAsset from Resources/&lt;path&gt;(.txt|.json|.bytes) of the output dir; Sprite as a named placeholder.</summary>
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(TextAsset)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Any path gives a sprite here, even one that matches no file, whereas Unity returns
            // null for an asset it cannot find.
            if (systemTypeInstance == typeof(Sprite)) return Sprite.Placeholder(path);
            if (systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object))
            {
                foreach (var ext in new[] { ".txt", ".json", ".bytes", "" })
                {
                    var file = Path.Combine(UnityPlayer.ResourcesPath, path + ext);
                    if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                }
            }
            return null;
        }
    }
}
