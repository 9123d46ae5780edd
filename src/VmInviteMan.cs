/*
 * View model for the inviter panel, filled once at construction from ModelUser.InviteInfo. Its
 * strings are copied into the view-model fields then, so later changes to InviteInfo do not show.
 * Each account field drives three values: its text, a Has flag, and whether its copy button is
 * interactable. The copy buttons toast and put the account on the clipboard. BtnSetMyInfo hides
 * this panel before pushing UiSocialInfo.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmInviteMan : VmBase
{
    public VmString SpriteIcon = new VmString();
    public VmString TxtName = new VmString();
    public VmString TxtId = new VmString();
    public VmString TxtWxNum = new VmString();  
    public VmString TxtQQNum = new VmString();
    public VmBtn BtnCopyWx = new VmBtn();
    public VmBtn BtnCopyQQ = new VmBtn();
    public VmBtn BtnSetMyInfo = new VmBtn();
    public VmBtn BtnClose = new VmBtn();
    public VmBool HasWxNum = new VmBool();
    public VmBool HasQqNum = new VmBool();

    public VmInviteMan()
    {
        SpriteIcon.Value = MonoSingleton<ModelUser>.Instance.InviteInfo.head_img;
        TxtName.Value = MonoSingleton<ModelUser>.Instance.InviteInfo.user_nickname;
        TxtId.Value = "ID: " + MonoSingleton<ModelUser>.Instance.InviteInfo.invite_code;
        // An account that fails IsNotNullAndEmpty shows "未设置", sets its Has flag to false and
        // leaves its copy button not interactable.
        TxtWxNum.Value = MonoSingleton<ModelUser>.Instance.InviteInfo.wx_account.IsNotNullAndEmpty() ?  MonoSingleton<ModelUser>.Instance.InviteInfo.wx_account : "未设置" ;
        TxtQQNum.Value = MonoSingleton<ModelUser>.Instance.InviteInfo.qq_account.IsNotNullAndEmpty() ? MonoSingleton<ModelUser>.Instance.InviteInfo.qq_account : "未设置";
        HasWxNum.Value = MonoSingleton<ModelUser>.Instance.InviteInfo.wx_account.IsNotNullAndEmpty();
        HasQqNum.Value = MonoSingleton<ModelUser>.Instance.InviteInfo.qq_account.IsNotNullAndEmpty();
        BtnCopyWx.Interactable.Value = MonoSingleton<ModelUser>.Instance.InviteInfo.wx_account.IsNotNullAndEmpty();
        BtnCopyQQ.Interactable.Value = MonoSingleton<ModelUser>.Instance.InviteInfo.qq_account.IsNotNullAndEmpty();

        BtnCopyWx.DelOnBtn = () =>
        {
            Debug.Log("复制微信号");
            Singleton<UiCenter>.Instance.ShowToast("复制成功");
            // Copies wx_account from InviteInfo at click time rather than TxtWxNum, so the
            // placeholder text is not what reaches the clipboard.
            UniClipboard.SetText(MonoSingleton<ModelUser>.Instance.InviteInfo.wx_account); //使用插件，自动解决跨平台问题；
            BtnCopyWx.Interactable.Value = true;
        };
        BtnCopyQQ.DelOnBtn = () =>
        {
            Debug.Log("复制QQ号");
            Singleton<UiCenter>.Instance.ShowToast("复制成功");
            UniClipboard.SetText(MonoSingleton<ModelUser>.Instance.InviteInfo.qq_account); //使用插件，自动解决跨平台问题；
            BtnCopyQQ.Interactable.Value = true;
        };
        BtnSetMyInfo.DelOnBtn = () =>
        {
            Debug.Log("设置我的社交信息");
            UIKit.HidePanel<UiInviteMan>(); // 需要隐藏主界面。
            Navigation.Push<UiSocialInfo>(null);//进入子界面
            BtnSetMyInfo.Interactable.Value = true;
        };
        BtnClose.DelOnBtn = () =>
        {
            // Close only hides the panel; the values set in the constructor stay as they were.
            UIKit.HidePanel<UiInviteMan>();
            BtnClose.Interactable.Value = true;
        };
    }
}
