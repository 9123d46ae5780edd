/*
 * View model for a wait or result tip panel. The constructor sets a waiting state. UpdateTip
 * replaces the title, success and tip texts and the three flags in one call, while TxtWait keeps
 * its constructor value.
 */
using Loxodon.Framework.Binding;
using UnityEngine;
using QFramework;
using QFramework.Example;

public class VmTip : VmBase 
{
    public VmString TxtTitle = new VmString();
    public VmString TxtSuccessTip = new VmString();
    public VmString TxtTips = new VmString();
    public VmString TxtWait = new VmString();
    public VmBtn BtnConfirm = new VmBtn();
    public VmBtn BtnClose = new VmBtn();
    public VmBool IsSuccess = new VmBool();
    public VmBool IsCheck = new VmBool();
    public VmBool IsTip = new VmBool();

    public VmTip() 
    {
        IsSuccess.Value = false;
        IsCheck.Value = true;
        TxtTitle.Value = "请稍后";
        TxtSuccessTip.Value = "TxtTitle";
        TxtTips.Value = "......";
        TxtWait.Value = "校验中...";
        BtnConfirm.DelOnBtn = () =>
        {
            UIKit.HidePanel<UiTip>();
        };
        BtnClose.DelOnBtn = () =>
        {
            UIKit.HidePanel<UiTip>();
        };
    }

    /// <summary>
    /// Every omitted argument resets its field. For example, UpdateTip() alone gives the title
    /// "提示", an empty tips text, IsSuccess false, and IsCheck and IsTip true.
    /// </summary>
    public void UpdateTip(string title = "提示", string successTip = "请到微信零钱查看", string tips="", bool isSuccess = false, bool isCheck = true, bool isTip = true)
    {
        TxtTitle.Value = title;
        TxtSuccessTip.Value = successTip;
        TxtTips.Value = tips;
        IsSuccess.Value = isSuccess;
        IsTip.Value = isTip;
        IsCheck.Value = isCheck;
    }
}
