// Stand-in for Unity's prefab loading and Object.Instantiate: builds a view GameObject from a component class
// (every public / [SerializeField] field of a Component type or GameObject gets a blank child named after the
// field, built recursively), adds the extra view parts listed in Resources/Views.txt, and clones hierarchies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class PrefabBuilder
    {
        const int MaxDepth = 16;
        sealed class ViewLine { public string Path; public string[] Types; public int LineNo; public string Member, Value; }
        static Dictionary<string, List<ViewLine>> sViews;
        static readonly Dictionary<string, Type> sTypes = new Dictionary<string, Type>();
        static readonly HashSet<string> sWarned = new HashSet<string>();

        /// <summary>Builds a GameObject named after the class (or name) with that component, under parent, then
        /// sends Awake/OnEnable as instantiating a prefab does.</summary>
        public static GameObject Build(Type componentType, Transform parent = null, string name = null)
        {
            GameObject go;
            Engine.Suspend++;
            try
            {
                go = new GameObject(name ?? componentType.Name, true);
                BuildInto(go, componentType, 0);
                if (parent != null) go.transform.SetParent(parent, false);
            }
            finally { Engine.Suspend--; }
            Engine.Refresh(go);
            return go;
        }
        public static T Build<T>(Transform parent = null) where T : Component { return Build(typeof(T), parent).GetComponent<T>(); }

        /// <summary>Finds a type by simple or full name, the Game assembly first.</summary>
        public static Type FindType(string name)
        {
            lock (sTypes)
            {
                Type found;
                if (sTypes.TryGetValue(name, out found)) return found;
                var asms = new List<Assembly> { typeof(PrefabBuilder).Assembly };
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) if (!asms.Contains(a)) asms.Add(a);
                foreach (var a in asms)
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (var t in types)
                        if (t != null && (t.FullName == name || t.Name == name) && (found == null || typeof(Component).IsAssignableFrom(t)))
                            found = t;
                    if (found != null) break;
                }
                if (found == null && name == "GameObject") found = typeof(GameObject);
                sTypes[name] = found;
                return found;
            }
        }

        /// <summary>Forgets the parsed Views.txt (it is read again on the next build).</summary>
        public static void ReloadViews() { sViews = null; }

        static Dictionary<string, List<ViewLine>> Views
        {
            get
            {
                if (sViews != null) return sViews;
                var d = new Dictionary<string, List<ViewLine>>();
                var file = Path.Combine(UnityPlayer.ResourcesPath, "Views.txt");
                if (File.Exists(file))
                {
                    var lines = File.ReadAllLines(file);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        var s = lines[i].Trim();
                        if (s.Length == 0 || s.StartsWith("#") || s.StartsWith("//")) continue;
                        int eq = s.IndexOf('=');
                        if (eq < 0) { Debug.LogError("Views.txt:" + (i + 1) + ": missing '='"); continue; }
                        var left = s.Substring(0, eq).Trim().Trim('/');
                        string member = null;
                        if (left.EndsWith(":"))
                        {
                            // "Class/path.member := value": a serialized value of a component on that object.
                            left = left.TrimEnd(':').Trim();
                            int dot = left.LastIndexOf('.');
                            member = left.Substring(dot + 1);
                            left = left.Substring(0, dot);
                        }
                        int slash = left.IndexOf('/');
                        var cls = slash < 0 ? left : left.Substring(0, slash);
                        var line = new ViewLine
                        {
                            Path = slash < 0 ? "" : left.Substring(slash + 1),
                            Types = member != null ? new string[0] : s.Substring(eq + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                            LineNo = i + 1,
                            Member = member,
                            Value = s.Substring(eq + 1).Trim()
                        };
                        for (int k = 0; k < line.Types.Length; k++) line.Types[k] = line.Types[k].Trim();
                        List<ViewLine> l;
                        if (!d.TryGetValue(cls, out l)) d[cls] = l = new List<ViewLine>();
                        l.Add(line);
                    }
                }
                return sViews = d;
            }
        }

        static GameObject NewChild(GameObject parent, string name)
        {
            var go = new GameObject(name, true);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        static void Warn(string msg) { lock (sWarned) if (sWarned.Add(msg)) Debug.LogWarning("PrefabBuilder: " + msg); }

        /// <summary>Adds the component (unless the object has one of that type), its Views.txt parts and its field children.</summary>
        static Component BuildInto(GameObject go, Type type, int depth)
        {
            var existing = go.GetComponent(type);
            if (existing != null) return existing;
            var comp = go.AddComponent(type);
            var img = comp as Image;
            if (img != null && img.sprite == null) img.sprite = Sprite.Placeholder(go.name);
            if (depth > MaxDepth) { Warn("nesting deeper than " + MaxDepth + " at " + type.Name); return comp; }

            // Extra parts from Views.txt; the objects they name may also be found by the fields below.
            var named = new List<GameObject>();
            List<ViewLine> lines;
            if (Views.TryGetValue(type.Name, out lines))
                foreach (var line in lines)
                {
                    if (line.Member != null) continue;
                    var target = go;
                    if (line.Path.Length > 0)
                        foreach (var seg in line.Path.Split('/'))
                        {
                            var t = target.transform.Find(seg);
                            target = t != null ? t.gameObject : NewChild(target, seg);
                            if (!named.Contains(target)) named.Add(target);
                        }
                    foreach (var tn in line.Types)
                    {
                        var t = FindType(tn);
                        if (t == null || !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) || t.IsAbstract)
                        { Warn("Views.txt:" + line.LineNo + ": unknown or abstract component type '" + tn + "'"); continue; }
                        if (t != typeof(GameObject)) BuildInto(target, t, depth + 1);
                    }
                }

            foreach (var f in SerializedFields(type))
            {
                var ft = f.FieldType;
                if (typeof(UnityEventBase).IsAssignableFrom(ft))
                {
                    if (f.GetValue(comp) == null && !ft.IsAbstract) f.SetValue(comp, Activator.CreateInstance(ft, true));
                    continue;
                }
                if (!(ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft)) || f.GetValue(comp) != null) continue;
                if (!f.IsPublic && IsEngineType(f.DeclaringType)) continue;   // e.g. Toggle.m_Group: wired, not built
                var childT = go.transform.Find(f.Name);
                var child = childT != null ? childT.gameObject : named.Find(g => g.name == f.Name);
                if (child == null)
                {
                    if (ft.IsAbstract && ft != typeof(GameObject)) { Warn("field " + type.Name + "." + f.Name + " has abstract type " + ft.Name); continue; }
                    child = NewChild(go, f.Name);
                }
                object value = ft == typeof(GameObject) ? (object)child
                    : (object)child.GetComponent(ft) ?? (ft.IsAbstract ? null : BuildInto(child, ft, depth + 1));
                f.SetValue(comp, value);
            }
            if (lines != null)
                foreach (var line in lines)
                    if (line.Member != null) SetValue(go, line);
            return comp;
        }

        /// <summary>Sets a "path.member := value" line's member on the first component of that object having it.</summary>
        static void SetValue(GameObject go, ViewLine line)
        {
            var t = line.Path.Length > 0 ? go.transform.Find(line.Path) : go.transform;
            if (t != null)
                foreach (var c in t.gameObject.m_Components)
                {
                    var p = c.GetType().GetProperty(line.Member);
                    if (p != null && p.CanWrite) { p.SetValue(c, ToValue(go, line.Value, p.PropertyType)); return; }
                    var f = c.GetType().GetField(line.Member);
                    if (f != null) { f.SetValue(c, ToValue(go, line.Value, f.FieldType)); return; }
                }
            Warn("Views.txt:" + line.LineNo + ": no member '" + line.Member + "' at " + line.Path);
        }

        /// <summary>The value as the member's type; for a component or GameObject member, the value is the path
        /// of that object from the class's object.</summary>
        static object ToValue(GameObject go, string value, Type type)
        {
            if (!typeof(Object).IsAssignableFrom(type)) return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            var t = go.transform.Find(value);
            return t == null ? null : type == typeof(GameObject) ? (object)t.gameObject : t.GetComponent(type);
        }

        static bool IsEngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal); }

        /// <summary>Fields Unity would serialize: public or [SerializeField], not static/readonly/[NonSerialized]; base class fields first.</summary>
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType) chain.Insert(0, t);
            var list = new List<FieldInfo>();
            foreach (var t in chain)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        list.Add(f);
            return list;
        }

        // ---- Instantiate ----
        /// <summary>Clones the hierarchy: same objects, components and serialized field values; references into
        /// the original hierarchy point at the copies; runtime listeners and private state are not copied.</summary>
        internal static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            map = map ?? new Dictionary<Object, Object>();
            GameObject copy;
            Engine.Suspend++;
            try
            {
                copy = CloneTree(original, map);
                copy.name = original.name + "(Clone)";
                foreach (var kv in new List<KeyValuePair<Object, Object>>(map))
                    if (kv.Key is Component) CopyFields((Component)kv.Key, (Component)kv.Value, map);
                if (parent != null) copy.transform.SetParent(parent, false);
            }
            finally { Engine.Suspend--; }
            Engine.Refresh(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject o, Dictionary<Object, Object> map)
        {
            var c = new GameObject(o.name, o.transform is RectTransform);
            c.m_Active = o.m_Active;
            map[o] = c;
            map[o.transform] = c.transform;
            foreach (var comp in o.m_Components)
            {
                if (comp is Transform || comp.m_Destroyed) continue;
                var nc = (Component)Activator.CreateInstance(comp.GetType(), true);
                nc.m_GameObject = c;
                c.m_Components.Add(nc);
                map[comp] = nc;
            }
            foreach (var child in o.transform.m_Children)
            {
                var cc = CloneTree(child.m_GameObject, map);
                Engine.Roots.Remove(cc.transform);
                cc.transform.m_Parent = c.transform;
                c.transform.m_Children.Add(cc.transform);
            }
            return c;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(from.GetType()))
            {
                var ft = f.FieldType;
                if (typeof(UnityEventBase).IsAssignableFrom(ft))
                {
                    if (f.GetValue(to) == null && !ft.IsAbstract) f.SetValue(to, Activator.CreateInstance(ft, true));
                    continue;
                }
                object v = f.GetValue(from), nv;
                if (TryCopyValue(v, ft, map, out nv)) f.SetValue(to, nv);
            }
        }

        static bool TryCopyValue(object v, Type ft, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            if (v == null || ft.IsValueType || v is string) return true;
            var obj = v as Object;
            if (obj != null) { Object m; if (map.TryGetValue(obj, out m)) result = m; return true; }
            if (v is Delegate) return false;
            var list = v as IList;
            if (list != null && (ft.IsArray || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))))
            {
                var et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
                var items = new List<object>();
                foreach (var e in list) { object ne; if (!TryCopyValue(e, et, map, out ne)) return false; items.Add(ne); }
                IList nl = ft.IsArray ? (IList)Array.CreateInstance(et, items.Count) : (IList)Activator.CreateInstance(ft);
                for (int i = 0; i < items.Count; i++) { if (ft.IsArray) nl[i] = items[i]; else nl.Add(items[i]); }
                result = nl;
                return true;
            }
            if (ft.IsDefined(typeof(SerializableAttribute), false))
            {
                // MemberwiseClone is shallow, so the copy shares any reference-type fields with
                // the original. Unity's Instantiate copies nested serialized data instead.
                result = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
                return true;
            }
            return false;
        }
    }
}
