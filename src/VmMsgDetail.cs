/*
 * Detail page view model shared by message and help rows, which call UpdateMsg after pushing the
 * page.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmMsgDetail : VmBase 
{
    public VmString TxtMainTitle = new VmString();
    public VmString TxtTitle = new VmString();
    public VmString TxtDetail = new VmString();

    public VmMsgDetail()
    {

    }

    /// <summary>
    /// All three texts are replaced on every call; an omitted heading falls back to "我的消息".
    /// </summary>
    public void UpdateMsg(string title = "", string detail = "", string mainTitle = "我的消息")
    {
        TxtTitle.Value = title;
        TxtDetail.Value = detail;
        TxtMainTitle.Value = mainTitle;
    }
}
