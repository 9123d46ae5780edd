/*
 * View model for a notice dialog. UpdateVm sets the texts, the image flag, the confirm callback
 * and the caller's button in one call. Confirm hides the dialog, then runs the callback if one is
 * set. Close hides the dialog and re-enables the caller's button.
 */
using UnityEngine;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmNotify : VmBase 
{
    public VmString TxtTitle = new VmString();
    public VmString TxtTip = new VmString();
    public VmString TxtBtn = new VmString();
    public VmString TxtSuccTip = new VmString();
    public VmBtn BtnConfirm = new VmBtn();
    public VmBtn BtnClose = new VmBtn();
    public VmBool IsImgTip = new VmBool();
    public CallBack callBack;
    public VmBtn BtnPre;

    public VmNotify() 
    {
        TxtTitle.Value = "提示";
        TxtBtn.Value = "确认";
        BtnConfirm.DelOnBtn = () =>
        {
            UIKit.HidePanel<UiNotify>();
            callBack?.Invoke();
            BtnConfirm.Interactable.Value = true;
        };
        BtnClose.DelOnBtn = () =>
        {
            UIKit.HidePanel<UiNotify>();
            // Closing re-enables this button and the caller's.
            BtnClose.Interactable.Value = true;
            if (BtnPre != null)
                BtnPre.Interactable.Value = true;
        };
    }

    /// <summary>
    /// Every argument has a default, so each call resets any field it omits; a callback or button
    /// from an earlier call does not carry over.
    /// </summary>
    public void UpdateVm(string txtTitle="提示", string txtTip="",string txtBtn="确认",string txtSucc="",bool isImgTip=false,CallBack call=null,VmBtn btn=null)
    {
        TxtTitle.Value = txtTitle;
        TxtTip.Value = txtTip;
        TxtBtn.Value = txtBtn;
        TxtSuccTip.Value = txtSucc;
        IsImgTip.Value = isImgTip;
        callBack = call;
        BtnPre = btn;
    }
}
