// Stand-in for QFramework's UIKit (old QMsg-era API): UIKit, UIPanel, UIPanelData/IUIData, UILevel, QMsg,
// ResKit/ResLoader and UIElement. Panels are built by the player stand-in's PrefabBuilder under
// UIRoot/<level>/<PanelClass>.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    /// <summary>
    /// QFramework's UILevel has more levels than these three.
    /// </summary>
    public enum UILevel { Bg = -2, Common = 0, PopUI = 2 }

    public interface IUIData { }
    public class UIPanelData : IUIData { }
    public class QMsg { public int EventID; }
    public enum EventType { }

    /// <summary>
    /// An empty body: QFramework's ResKit.Init sets up its resource loading, which nothing here
    /// needs, since PrefabBuilder builds every panel.
    /// </summary>
    public static class ResKit { public static void Init() { } }
    public class ResLoader
    {
        public static ResLoader Allocate() { return new ResLoader(); }
        /// <summary>
        /// Releases nothing here, unlike QFramework, where it releases the resources the loader
        /// holds.
        /// </summary>
        public void Recycle2Cache() { }
    }

    public abstract class UIPanel : MonoBehaviour
    {
        protected IUIData mUIData;

        internal void Init(IUIData uiData) { mUIData = uiData; OnInit(uiData); }
        internal void Open(IUIData uiData) { OnOpen(uiData); }
        internal void Show() { gameObject.SetActive(true); OnShow(); }
        internal void Hide() { OnHide(); gameObject.SetActive(false); }
        /// <summary>As QFramework's Close, a shown panel is hidden first (OnHide), then closed.</summary>
        internal void Close() { if (gameObject.activeSelf) Hide(); OnClose(); ClearUIComponents(); Destroy(gameObject); }

        /// <summary>Once, when the panel is created.</summary>
        protected virtual void OnInit(IUIData uiData = null) { }
        /// <summary>On every OpenPanel.</summary>
        protected virtual void OnOpen(IUIData uiData = null) { }
        protected virtual void OnShow() { }
        protected virtual void OnHide() { }
        protected virtual void OnClose() { }
        protected virtual void ClearUIComponents() { }
        protected virtual void ProcessMsg(int eventId, QMsg msg) { }
    }

    /// <summary>Base of list-item views. Carries BindVm (the game's VmBase), which the game's items override.</summary>
    public abstract class UIElement : MonoBehaviour
    {
        protected VmBase mVm;
        public VmBase Vm { get { return mVm; } }
        public abstract string ComponentName { get; }
        public virtual void BindVm(VmBase vm) { mVm = vm; }
        protected virtual void OnBeforeDestroy() { }
        void OnDestroy() { OnBeforeDestroy(); }
    }

    public static class UIKit
    {
        static readonly Dictionary<string, UIPanel> sPanels = new Dictionary<string, UIPanel>();
        static readonly Dictionary<UILevel, Transform> sLevels = new Dictionary<UILevel, Transform>();

        static UIKit() { UnityPlayer.OnReset += () => { sPanels.Clear(); sLevels.Clear(); }; }

        static Transform Level(UILevel level)
        {
            Transform t;
            if (sLevels.TryGetValue(level, out t) && t.gameObject.activeSelf && !IsGone(t)) return t;
            sLevels.Clear();
            var root = GameObject.Find("UIRoot") ?? new GameObject("UIRoot", typeof(RectTransform));
            foreach (var l in new[] { UILevel.Bg, UILevel.Common, UILevel.PopUI })
            {
                var lt = root.transform.Find(l.ToString());
                if (lt == null) { lt = new GameObject(l.ToString(), typeof(RectTransform)).transform; lt.SetParent(root.transform, false); }
                sLevels[l] = lt;
            }
            return sLevels[level];
        }
        static bool IsGone(Component c) { return c == null || c.m_Destroyed || c.gameObject.m_DestroyQueued; }

        static UIPanel Live(string name)
        {
            UIPanel p;
            if (!sPanels.TryGetValue(name, out p)) return null;
            if (IsGone(p)) { sPanels.Remove(name); return null; }
            return p;
        }

        static UIPanel Open(Type type, UILevel level, IUIData uiData)
        {
            var parent = Level(level);
            var p = Live(type.Name);
            if (p == null)
            {
                var go = PrefabBuilder.Build(type, parent);
                p = (UIPanel)go.GetComponent(type);
                sPanels[type.Name] = p;
                p.Init(uiData);
            }
            else
            {
                if (p.transform.parent != parent) p.transform.SetParent(parent, false);
                p.transform.SetAsLastSibling();
            }
            p.Open(uiData);
            p.Show();
            return p;
        }

        /// <summary>
        /// assetBundleName and prefabName are ignored: the panel is built from its class by
        /// PrefabBuilder, where QFramework loads the named prefab through its resource system.
        /// </summary>
        public static T OpenPanel<T>(UILevel canvasLevel = UILevel.Common, IUIData uiData = null, string assetBundleName = null, string prefabName = null) where T : UIPanel
        { return (T)Open(typeof(T), canvasLevel, uiData); }
        public static T OpenPanel<T>(IUIData uiData, string assetBundleName = null, string prefabName = null) where T : UIPanel
        { return (T)Open(typeof(T), UILevel.Common, uiData); }
        /// <summary>
        /// assetBundleName is ignored here too; the class is looked up by panelName alone.
        /// </summary>
        public static UIPanel OpenPanel(string panelName, UILevel canvasLevel = UILevel.Common, IUIData uiData = null, string assetBundleName = null)
        {
            var t = PrefabBuilder.FindType(panelName);
            if (t == null || !typeof(UIPanel).IsAssignableFrom(t)) throw new ArgumentException("UIKit.OpenPanel: no panel class " + panelName);
            return Open(t, canvasLevel, uiData);
        }

        /// <summary>Shows the panel; one not loaded yet is opened (its prefab stands in the scene).</summary>
        public static void ShowPanel(string panelName) { var p = Live(panelName); if (p != null) p.Show(); else OpenPanel(panelName); }
        public static void HidePanel(string panelName) { var p = Live(panelName); if (p != null) p.Hide(); }
        public static void HidePanel<T>() where T : UIPanel { HidePanel(typeof(T).Name); }
        public static void ClosePanel(string panelName)
        {
            var p = Live(panelName);
            if (p == null) return;
            sPanels.Remove(panelName);
            p.Close();
        }
        public static void ClosePanel<T>() where T : UIPanel { ClosePanel(typeof(T).Name); }
        public static void CloseAllPanel() { foreach (var n in new List<string>(sPanels.Keys)) ClosePanel(n); }
        public static T GetPanel<T>() where T : UIPanel { return Live(typeof(T).Name) as T; }
        public static UIPanel GetPanel(string panelName) { return Live(panelName); }
    }
}
