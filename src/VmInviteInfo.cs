/*
 * View model for the invite page. The invite code text is read from ModelUser once, at
 * construction, while the copy button puts the code ModelUser holds at click time on the
 * clipboard. The two level buttons share the VmFriends instance from VmCenter, set its tabs and
 * push UiFriends. The invite and inviter buttons open UiCenter dialogs. UpdateVm and UpdateCount
 * let other code fill the rule and friend-count texts.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using System;
using QFramework;
using QFramework.Example;

public class VmInviteInfo : VmBase
{
    public VmBtn BtnCopyCode = new VmBtn();
    public VmBtn BtnFirstLv = new VmBtn();
    public VmBtn BtnSecondLv = new VmBtn();
    public VmBtn BtnInvite = new VmBtn();
    public VmBtn BtnMyInviter = new VmBtn();
    public VmString TxtInviteCode = new VmString();
    public VmString TxtFirstNum = new VmString();
    public VmString TxtSecondNum = new VmString();
    public VmString TxtRuleTitle = new VmString();
    public VmString TxtRuleDetail = new VmString();

    public VmInviteInfo() 
    {
        TxtInviteCode.Value = MonoSingleton<ModelUser>.Instance.InviteCode;
        BtnCopyCode.DelOnBtn = () =>
        {
            Debug.Log("复制邀请码");
            Singleton<UiCenter>.Instance.ShowToast("复制成功");
            UniClipboard.SetText(MonoSingleton<ModelUser>.Instance.InviteCode); //使用插件，自动解决跨平台问题；
            BtnCopyCode.Interactable.Value = true;
        };
        BtnFirstLv.DelOnBtn = () =>
        {
            Debug.Log("一级好友列表");
            var vm = VmCenter.GetVm<VmFriends>();
            // Friends are requested for the first tab only if it was already interactable before
            // this click. The flags are then set so that only the first tab is interactable and it
            // is marked awake.
            if (vm.TogOne.Interactable.Value)
            {
                Singleton<UiCenter>.Instance.ShowFriends(vm.TogOne.Index);
            }
            vm.TogOne.IsAwake = true;
            vm.TogOne.Interactable.Value = true;
            vm.TogTwo.Interactable.Value = false;
            Navigation.Push<UiFriends>(null);
        };
        BtnSecondLv.DelOnBtn = () =>
        {
            // Same steps as the first-level handler, with the two tabs swapped.
            var vm = VmCenter.GetVm<VmFriends>();
            if (vm.TogTwo.Interactable.Value)
            {
                Singleton<UiCenter>.Instance.ShowFriends(vm.TogTwo.Index);
            }
            vm.TogTwo.IsAwake = true;
            vm.TogOne.Interactable.Value = false;
            vm.TogTwo.Interactable.Value = true;
            Navigation.Push<UiFriends>(null);
        };  
        BtnInvite.DelOnBtn = () =>
        {
            Debug.Log("邀请好友一起来养牛");
            Singleton<UiCenter>.Instance.ShowInviteFriend(BtnInvite);
            BtnInvite.Interactable.Value = true;
        };
        BtnMyInviter.DelOnBtn = () =>
        {
            Debug.Log("我的邀请人");
            Singleton<UiCenter>.Instance.ShowInviteMan();
            BtnMyInviter.Interactable.Value = true;
        };
    }

    public void UpdateVm(string title, string body)
    {
        TxtRuleTitle.Value = title;
        TxtRuleDetail.Value = body;
    }

    /// <summary>
    /// Both counts default to empty, so a call with no arguments blanks both labels.
    /// </summary>
    public void UpdateCount(string first= "",string second = "")
    {
        TxtFirstNum.Value = first;
        TxtSecondNum.Value = second;
    }
}
