// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, attributes).
// Messages (Awake, OnEnable, Start, Update, ...) are called by name through Engine, as the Unity player does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type t0, Type t1) { m_Type0 = t0; m_Type1 = t1; }
        public RequireComponent(Type t0, Type t1, Type t2) { m_Type0 = t0; m_Type1 = t1; m_Type2 = t2; }
    }

    public class Object
    {
        string m_Name = "";
        internal bool m_Destroyed;      // destroyed (end of frame reached)
        internal bool m_DestroyQueued;  // Destroy called, takes effect at the end of the frame
        static int sNextId;
        readonly int m_Id = ++sNextId;

        public string name
        {
            get { var c = this as Component; return c != null ? (c.m_GameObject != null ? c.m_GameObject.name : "") : m_Name; }
            set { var c = this as Component; if (c != null) { if (c.m_GameObject != null) c.m_GameObject.name = value; } else m_Name = value ?? ""; }
        }

        internal bool Alive { get { return !m_Destroyed && !m_DestroyQueued; } }
        public int GetInstanceID() { return m_Id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>As Unity: a destroyed object compares equal to null and converts to false.</summary>
        public static bool operator ==(Object x, Object y)
        {
            if ((object)y == null) return (object)x == null || x.m_Destroyed;
            if ((object)x == null) return y.m_Destroyed;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object exists) { return exists != null; }
        public override bool Equals(object other) { return (other == null || other is Object) && this == (other as Object); }
        public override int GetHashCode() { return m_Id; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj == null || obj.m_Destroyed) return;
            obj.m_DestroyQueued = true;
            var go = obj as GameObject;
            if (go != null) foreach (var g in Engine.Subtree(go)) g.m_DestroyQueued = true;
            Engine.QueueDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { if (obj != null) Engine.DestroyNow(obj); }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, where the target object is kept when a new
        /// scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static Object Instantiate(Object original) { return Instantiate(original, null); }
        public static Object Instantiate(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject;
            if (go != null) return PrefabBuilder.Clone(go, parent, null);
            var comp = original as Component;
            if (comp != null)
            {
                var map = new Dictionary<Object, Object>();
                PrefabBuilder.Clone(comp.gameObject, parent, map);
                return map[comp];
            }
            var copy = (Object)original.MemberwiseClone();
            copy.m_Name = original.m_Name + "(Clone)";
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.AllObjects())
            {
                if (!go.Alive || !go.activeInHierarchy) continue;
                foreach (var c in go.m_Components) if (c is T && c.Alive) return (T)(Object)c;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool rectTransform)
        {
            this.name = name;
            var t = rectTransform ? new RectTransform() : new Transform();
            t.m_GameObject = this;
            m_Components.Add(t);
            Engine.Roots.Add(t);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)m_Components[0]; } }
        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_Active) return false;
                var p = transform.m_Parent;
                return p == null || p.m_GameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value || m_Destroyed) return;
            m_Active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
                throw new ArgumentException("AddComponent: not a concrete Component type: " + componentType);
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(transform is RectTransform)) Engine.MakeRectTransform(this);
                return transform;
            }
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            var b = c as Behaviour;
            if (b != null) Engine.Sync(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in m_Components) if (c is T && !c.m_Destroyed) return (T)(object)c;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in m_Components) if (c is T && !c.m_Destroyed) l.Add((T)(object)c);
            return l.ToArray();
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (var go in Engine.Subtree(this))
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                var c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            foreach (var go in Engine.Subtree(this))
                if (includeInactive || go.activeInHierarchy) l.AddRange(go.GetComponents<T>());
            return l.ToArray();
        }

        /// <summary>Finds an active object by name, or by path "A/B" from a root object.</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var r in Engine.Roots.ToArray())
                {
                    if (r.name != parts[0] || !r.gameObject.Alive || !r.gameObject.activeInHierarchy) continue;
                    var t = r.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy && t.gameObject.Alive) return t.gameObject;
                }
                return null;
            }
            foreach (var go in Engine.AllObjects())
                if (go.name == name && go.Alive && go.activeInHierarchy) return go;
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        /// <summary>Calls the named method (any access level) on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool found = false;
            foreach (var c in m_Components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
                found |= Engine.CallWithArg(c, methodName, value);
            }
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject == null ? null : m_GameObject.transform; } }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { m_GameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        internal bool m_Awoken, m_OnSent, m_Started;

        public bool enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled == value) return; m_Enabled = value; Engine.Sync(this); }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method (any access level) after time seconds.</summary>
        public void Invoke(string methodName, float time) { Engine.AddTimer(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0.00001f) throw new InvalidOperationException("InvokeRepeating: repeat rate must be > 0.00001");
            Engine.AddTimer(this, methodName, time, repeatRate);
        }
        public void CancelInvoke() { Engine.Timers.RemoveAll(t => t.Target == this); }
        public void CancelInvoke(string methodName) { Engine.Timers.RemoveAll(t => t.Target == this && t.Name == methodName); }
        public bool IsInvoking() { return Engine.Timers.Exists(t => t.Target == this); }
        public bool IsInvoking(string methodName) { return Engine.Timers.Exists(t => t.Target == this && t.Name == methodName); }
        public static void print(object message) { Debug.Log(message); }
    }
}
