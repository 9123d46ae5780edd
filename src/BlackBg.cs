using System;
using System.Collections.Generic;
using QFramework;
using QFramework.Example;

/// <summary>
/// Stack of dialogs shown at UILevel.PopUI over the dark backdrop UiBlackBg. Dialogs below the top
/// one stay open; the backdrop goes with the last dialog.
/// </summary>
public static class BlackBg
{
    /// <summary>
    /// One open dialog: its type, whether it is still on screen, and how to hide it.
    /// </summary>
    private class Dialog
    {
        public Type type;
        public Func<bool> shown;
        public Action hide;
    }

    private static readonly List<Dialog> mStack = new List<Dialog>();

    /// <summary>
    /// Shows the backdrop and T over it.
    /// </summary>
    public static void Push<T>(IUIData data = null) where T : UIPanel
    {
        Prune();
        UIKit.OpenPanel<UiBlackBg>(UILevel.PopUI);
        Open<T>(data);
    }

    /// <summary>
    /// Shows T over the current dialog without another backdrop.
    /// </summary>
    public static void PushOnly<T>(IUIData data = null) where T : UIPanel
    {
        Prune();
        Open<T>(data);
    }

    /// <summary>
    /// Hides the top dialog (its OnHide runs, as UiLuckDraw needs), and the backdrop with the last
    /// one; else the backdrop goes back directly under the dialog now on top.
    /// </summary>
    public static void Pop()
    {
        Prune();
        if (mStack.Count > 0)
        {
            var top = mStack[mStack.Count - 1];
            mStack.RemoveAt(mStack.Count - 1);
            top.hide();
        }
        if (mStack.Count == 0)
        {
            UIKit.HidePanel<UiBlackBg>();
        }
        else
        {
            UIKit.GetPanel<UiBlackBg>().transform.SetAsLastSibling();
            UIKit.GetPanel(mStack[mStack.Count - 1].type.Name).transform.SetAsLastSibling();
        }
    }

    private static void Open<T>(IUIData data) where T : UIPanel
    {
        UIKit.OpenPanel<T>(UILevel.PopUI, data);
        // A dialog already on top is shown again with the new data, not stacked twice.
        if (mStack.Count > 0 && mStack[mStack.Count - 1].type == typeof(T)) return;
        mStack.Add(new Dialog
        {
            type = typeof(T),
            shown = () =>
            {
                var panel = UIKit.GetPanel<T>();
                return panel != null && panel.gameObject.activeSelf;
            },
            hide = () => UIKit.HidePanel<T>()
        });
    }

    /// <summary>
    /// Drops dialogs that other code has already hidden or closed (e.g. CloseAllPanel on logout).
    /// </summary>
    private static void Prune()
    {
        mStack.RemoveAll(d => !d.shown());
    }
}
