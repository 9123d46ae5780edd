using System;
using System.Collections.Generic;
using QFramework;
using QFramework.Example;

/// <summary>
/// Stack of full-screen pages opened over the farm. Only the top page is shown; the back bar
/// UiNavigation is shown while the stack holds a page and pops it when pressed.
/// </summary>
public static class Navigation
{
    /// <summary>
    /// One pushed page: its type, its data, and how to show and hide it.
    /// </summary>
    private class Page
    {
        public Type type;
        public IUIData data;
        public Action<IUIData> open;
        public Action hide;
    }

    private static readonly List<Page> mStack = new List<Page>();

    /// <summary>
    /// Opens T with data as the new top page and hides the page below. Pushing the page that is
    /// already on top only opens it again with the new data.
    /// </summary>
    public static void Push<T>(IUIData data = null) where T : UIPanel
    {
        var top = mStack.Count > 0 ? mStack[mStack.Count - 1] : null;
        if (top != null && top.type == typeof(T))
        {
            top.data = data;
            top.open(data);
            ShowBar();
            return;
        }
        if (top != null) top.hide();
        var page = new Page
        {
            type = typeof(T),
            data = data,
            open = d => UIKit.OpenPanel<T>(UILevel.Common, d),
            hide = () => UIKit.HidePanel<T>()
        };
        mStack.Add(page);
        page.open(data);
        ShowBar();
    }

    /// <summary>
    /// Hides the top page (it stays loaded; a Push opens it again) and shows the one below it again;
    /// with no page left the back bar hides.
    /// </summary>
    public static void Pop()
    {
        if (mStack.Count == 0)
        {
            UIKit.HidePanel<UiNavigation>();
            return;
        }
        var top = mStack[mStack.Count - 1];
        mStack.RemoveAt(mStack.Count - 1);
        top.hide();
        if (mStack.Count > 0)
        {
            var below = mStack[mStack.Count - 1];
            below.open(below.data);
            ShowBar();
        }
        else
        {
            UIKit.HidePanel<UiNavigation>();
        }
    }

    /// <summary>
    /// Forgets every page without touching the panels (the caller has closed them already).
    /// </summary>
    public static void Clear()
    {
        mStack.Clear();
    }

    /// <summary>
    /// Opens the back bar after the page, so it lies over the page it pops.
    /// </summary>
    private static void ShowBar()
    {
        UIKit.OpenPanel<UiNavigation>(UILevel.Common);
    }
}
