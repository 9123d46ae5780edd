// Stand-in for the Unity player itself: the exe's Main, the frame loop, typed commands (a tap on a button,
// typing into an input, ...) and a text screen of the panels that are shown.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class UnityPlayer
    {
        static string sPersistent;
        static readonly List<string> sErrors = new List<string>();

        /// <summary>Other stand-ins register their static clears here; Start runs them.</summary>
        public static event Action OnReset;

        /// <summary>Application.persistentDataPath; created on first use.</summary>
        public static string PersistentDataPath
        {
            get
            {
                if (sPersistent == null)
                {
                    var local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    sPersistent = string.IsNullOrEmpty(local) ? Path.GetFullPath("PersistentData") : Path.Combine(local, "UnityPlayerStandIn", "PersistentData");
                }
                Directory.CreateDirectory(sPersistent);
                return sPersistent;
            }
            set { sPersistent = value; }
        }

        /// <summary>Where Resources.Load and Views.txt read from (default: Resources/ next to the exe).</summary>
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Errors and exceptions logged since Start (they also go to stderr).</summary>
        public static IReadOnlyList<string> Errors { get { lock (sErrors) return sErrors.ToArray(); } }
        internal static void AddError(string e) { lock (sErrors) sErrors.Add(e); }

        // ---------------- exe ----------------
        public static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            var commands = new BlockingCollection<string>();
            Start(args.Length > 0 ? args[0] : "GameMng");
            Settle();
            Console.Out.Write(Screen());
            Console.Out.WriteLine();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null) commands.Add(line);
                commands.CompleteAdding();
            }) { IsBackground = true, Name = "stdin" };
            reader.Start();
            while (true)
            {
                string line;
                if (commands.TryTake(out line))
                {
                    if (!Execute(line)) break;
                    continue;
                }
                if (commands.IsCompleted) break;
                Frame();
                Thread.Sleep(10);
            }
            Console.Out.Flush();
            Environment.Exit(0);
        }

        /// <summary>Runs one typed command, prints its outcome and the screen; false on quit.</summary>
        static bool Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return true;
            Console.Out.WriteLine("> " + line);
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string cmd = parts[0].ToLowerInvariant(), arg = parts.Length > 1 ? parts[1] : "", error = "";
            switch (cmd)
            {
                case "quit": case "exit": return false;
                case "show": break;
                case "click": error = Click(arg); break;
                case "type": error = Type(arg, parts.Length > 2 ? parts[2] : ""); break;
                case "toggle": error = Toggle(arg); break;
                case "scroll": error = Scroll(arg); break;
                case "read": Console.Out.WriteLine(Read(arg)); break;
                case "wait":
                    double s;
                    if (double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) Wait(s);
                    else error = "usage: wait SECONDS";
                    break;
                default: error = "unknown command: " + cmd + " (show, click, type, toggle, scroll, read, wait, quit)"; break;
            }
            if (error.Length > 0) Console.Out.WriteLine("! " + error);
            Settle();
            Console.Out.Write(Screen());
            Console.Out.WriteLine();
            return true;
        }

        // ---------------- loop ----------------
        /// <summary>Fresh player on the calling thread: destroys all objects, runs OnReset, installs the loop's
        /// SynchronizationContext, and builds the scene object (a component class of the Game, by simple name).</summary>
        public static void Start(string sceneObject = "GameMng")
        {
            Engine.ResetAll();
            lock (sErrors) sErrors.Clear();
            var reset = OnReset;
            if (reset != null) reset();
            Engine.Context = new LoopContext();
            SynchronizationContext.SetSynchronizationContext(Engine.Context);
            Engine.Clock.Restart();
            Engine.LastActivity = 0;
            Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
            var type = PrefabBuilder.FindType(sceneObject);
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("No component class named " + sceneObject);
            PrefabBuilder.Build(type);
        }

        public static void Frame() { Engine.Frame(); }

        /// <summary>Runs frames (real time) until cond holds or seconds pass; returns cond.</summary>
        public static bool RunUntil(Func<bool> cond, double seconds = 10)
        {
            double end = Engine.Now + seconds;
            while (true)
            {
                if (cond()) return true;
                if (Engine.Now >= end) return false;
                Frame();
                Thread.Sleep(5);
            }
        }

        /// <summary>Keeps frames running for the given real time.</summary>
        public static void Wait(double seconds)
        {
            double end = Engine.Now + seconds;
            do { Frame(); Thread.Sleep(5); } while (Engine.Now < end);
        }

        /// <summary>Runs frames until no async void method is in flight and no await continuation has run for 0.3 s (max 5 s).</summary>
        public static void Settle()
        {
            double start = Engine.Now;
            if (Engine.LastActivity < start) Engine.LastActivity = start;
            for (int frames = 1; ; frames++)
            {
                Frame();
                double now = Engine.Now;
                bool quiet = Engine.Context.AsyncOps <= 0 && Engine.Context.IsEmpty && !Engine.HasDueDestroys(now)
                             && now - Engine.LastActivity >= 0.3;
                if ((frames >= 3 && quiet) || now - start >= 5) return;
                Thread.Sleep(10);
            }
        }

        // ---------------- commands ----------------
        /// <summary>A tap: invokes onClick if the button is interactable and active (a Toggle is toggled).</summary>
        public static string Click(string path)
        {
            string err;
            var go = Target(path, out err);
            if (go == null) return err;
            var b = go.GetComponent<Button>();
            if (b == null) return go.GetComponent<UI.Toggle>() != null ? Toggle(path) : "no Button at " + path;
            if (!b.interactable || !b.enabled) return "not interactable: " + path;
            return Guard(path, () => b.onClick.Invoke());
        }

        /// <summary>Sets the input's text (onValueChanged) and ends the edit (onEndEdit).</summary>
        public static string Type(string path, string text)
        {
            string err;
            var go = Target(path, out err);
            if (go == null) return err;
            var f = go.GetComponent<InputField>();
            if (f == null) return "no InputField at " + path;
            if (!f.interactable || !f.enabled) return "not interactable: " + path;
            return Guard(path, () => { f.text = text; f.onEndEdit.Invoke(f.text); });
        }

        /// <summary>Flips the toggle (onValueChanged fires when the value changes).</summary>
        public static string Toggle(string path)
        {
            string err;
            var go = Target(path, out err);
            if (go == null) return err;
            var t = go.GetComponent<UI.Toggle>();
            if (t == null) return "no Toggle at " + path;
            if (!t.interactable || !t.enabled) return "not interactable: " + path;
            return Guard(path, () => t.isOn = !t.isOn);
        }

        /// <summary>Drags a ScrollRect to its end: begin-drag handlers, normalized position 0, end-drag handlers.</summary>
        public static string Scroll(string path)
        {
            string err;
            var go = Target(path, out err);
            if (go == null) return err;
            var sr = go.GetComponent<ScrollRect>();
            if (sr == null) return "no ScrollRect at " + path;
            var e = new PointerEventData();
            return Guard(path, () =>
            {
                // No IDragHandler.OnDrag is called between begin and end, though Unity's event
                // system sends drag events during a real drag.
                foreach (var h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(e);
                sr.verticalNormalizedPosition = 0f;
                foreach (var h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(e);
            });
        }

        static GameObject Target(string path, out string error)
        {
            error = "";
            var go = Find(path);
            if (go == null) error = "not found: " + path;
            else if (!go.activeInHierarchy) { error = "inactive: " + path; go = null; }
            return go;
        }

        static string Guard(string path, Action a)
        {
            try { a(); return ""; }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogException(e);
                return "exception in " + path + ": " + e.GetType().Name + ": " + e.Message;
            }
        }

        // ---------------- paths ----------------
        /// <summary>"Panel.Field[.Field...]"; "Name[i]" = the i-th active child of the object named Name.
        /// The first part names a panel (or a scene object); later parts name descendants (active ones first).</summary>
        public static GameObject Find(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var segs = path.Split('.');
            GameObject cur = null;
            for (int i = 0; i < segs.Length; i++)
            {
                string name = segs[i];
                int index = -1, br = name.IndexOf('[');
                if (br >= 0 && name.EndsWith("]"))
                {
                    if (!int.TryParse(name.Substring(br + 1, name.Length - br - 2), out index)) return null;
                    name = name.Substring(0, br);
                }
                cur = i == 0 ? FindTop(name) : FindBelow(cur, name);
                if (cur == null) return null;
                if (index >= 0)
                {
                    var rows = ActiveChildren(cur);
                    if (index >= rows.Count) return null;
                    cur = rows[index];
                }
            }
            return cur;
        }

        static GameObject FindTop(string name)
        {
            GameObject inactive = null;
            foreach (var level in UiLevels())
                foreach (var p in Children(level))
                    if (p.name == name) { if (p.activeSelf) return p; inactive = inactive ?? p; }
            if (inactive != null) return inactive;
            foreach (var r in Engine.Roots.ToArray())
                if (r.name == name && r.m_GameObject.Alive) return r.m_GameObject;
            return null;
        }

        static GameObject FindBelow(GameObject root, string name)
        {
            GameObject inactive = null;
            var queue = new Queue<GameObject>(Children(root));
            while (queue.Count > 0)
            {
                var go = queue.Dequeue();
                if (go.name == name)
                {
                    if (go.activeInHierarchy) return go;
                    inactive = inactive ?? go;
                }
                foreach (var c in Children(go)) queue.Enqueue(c);
            }
            return inactive;
        }

        static List<GameObject> Children(GameObject go)
        {
            var l = new List<GameObject>();
            foreach (var t in go.transform.m_Children) if (t.m_GameObject.Alive) l.Add(t.m_GameObject);
            return l;
        }
        static List<GameObject> ActiveChildren(GameObject go) { return Children(go).FindAll(g => g.activeSelf); }

        static List<GameObject> UiLevels()
        {
            foreach (var r in Engine.Roots.ToArray())
                if (r.name == "UIRoot" && r.m_GameObject.Alive) return Children(r.m_GameObject);
            return new List<GameObject>();
        }

        // ---------------- screen ----------------
        /// <summary>The one-line state of one widget, as the screen prints it.</summary>
        public static string Read(string path)
        {
            var go = Find(path);
            if (go == null) return "not found: " + path;
            return (Describe(go, null) ?? go.name) + (go.activeInHierarchy ? "" : " (inactive)");
        }

        /// <summary>Scene objects with widgets, then the shown panels (levels Bg, Common, PopUI; top last), with
        /// their active widgets as an indented tree.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (var r in Engine.Roots.ToArray())
            {
                var go = r.m_GameObject;
                if (r.name == "UIRoot" || !go.Alive || !go.activeSelf) continue;
                var body = new StringBuilder();
                foreach (var c in ActiveChildren(go)) Render(c, 1, body, null);
                if (body.Length > 0) sb.Append(go.name).Append(" (scene)\n").Append(body);
            }
            foreach (var level in UiLevels())
            {
                if (!level.activeSelf) continue;
                foreach (var p in ActiveChildren(level))
                {
                    sb.Append(p.name).Append(" (").Append(level.name).Append(")\n");
                    foreach (var c in ActiveChildren(p)) Render(c, 1, sb, null);
                }
            }
            if (sb.Length == 0) sb.Append("(no panels)\n");
            return sb.ToString();
        }

        static void Render(GameObject go, int indent, StringBuilder sb, string rowName)
        {
            string line = Describe(go, rowName);
            bool list = IsList(go);
            var body = new StringBuilder();
            int row = 0;
            foreach (var c in ActiveChildren(go))
                Render(c, indent + 1, body, list ? (rowName ?? go.name) + "[" + row++ + "]" : null);
            if (line == null)
            {
                if (body.Length == 0 && !list && rowName == null) return;
                line = (rowName ?? go.name) + (list ? " (list: " + row + ")" : "");
            }
            else if (list) line += " (list: " + row + ")";
            sb.Append(' ', indent * 2).Append(line).Append('\n').Append(body);
        }

        /// <summary>A list: it has a CUiList component, or rows made by Instantiate ("(Clone)" children).</summary>
        static bool IsList(GameObject go)
        {
            foreach (var c in go.m_Components) if (c.GetType().Name == "CUiList") return true;
            foreach (var c in ActiveChildren(go)) if (c.name.EndsWith("(Clone)")) return true;
            return false;
        }

        static string F(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
        static string Q(string s) { return "\"" + (s ?? "").Replace("\r", "").Replace("\n", "\\n") + "\""; }

        static string Describe(GameObject go, string rowName)
        {
            string n = rowName ?? go.name;
            var b = go.GetComponent<Button>();
            if (b != null) return "Button " + n + (b.interactable && b.enabled ? " [enabled]" : " [disabled]");
            var t = go.GetComponent<UI.Toggle>();
            if (t != null) return "Toggle " + n + (t.isOn ? " [x]" : " [ ]") + (t.interactable && t.enabled ? "" : " disabled");
            var f = go.GetComponent<InputField>();
            if (f != null) return "InputField " + n + ": " + Q(f.text) + (f.interactable && f.enabled ? "" : " disabled");
            var s = go.GetComponent<Slider>();
            if (s != null) return "Slider " + n + " value=" + F(s.value);
            var sr = go.GetComponent<ScrollRect>();
            if (sr != null) return "Scroll " + n + " v=" + F(sr.verticalNormalizedPosition);
            var tx = go.GetComponent<Text>();
            if (tx != null && tx.enabled) return "Text " + n + ": " + Q(tx.text) + (tx.color != Color.white ? " color=" + tx.color : "");
            var im = go.GetComponent<Image>();
            if (im != null && im.enabled)
                return "Image " + n + " sprite=" + (im.sprite == null ? "none" : im.sprite.name.Length > 0 ? im.sprite.name
                                                     : im.sprite.texture != null ? "(texture " + im.sprite.texture.width + "x" + im.sprite.texture.height + ")" : "(unnamed)")
                       + (im.fillAmount != 1f ? " fill=" + F(im.fillAmount) : "") + (im.color != Color.white ? " color=" + im.color : "");
            foreach (var c in go.m_Components)
            {
                var p = c.GetType().GetProperty("SpriteName", BindingFlags.Instance | BindingFlags.Public);
                if (p != null && p.PropertyType == typeof(string) && p.CanRead)
                    return "Image " + n + " sprite=" + ((string)p.GetValue(c) ?? "none");
            }
            return null;
        }
    }
}
