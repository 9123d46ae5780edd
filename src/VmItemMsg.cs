/*
 * Row view model for one notice. SetItem fills the texts from an ItemNotice and installs a click
 * handler. That handler pushes UiMsgDetail and fills the shared VmMsgDetail. For unread notices it
 * also starts a read request through ModelUser.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmItemMsg : VmBase 
{
    public VmString TxtTitle = new VmString();
    public VmString TxtDetail = new VmString();
    public VmString TxtClock = new VmString();
    public VmBtn BtnCheck = new VmBtn();
    public VmString MsgId = new VmString();
    public VmBool IsUnRead = new VmBool();

    public VmItemMsg()
    {
    }

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        var notice = val as ItemNotice;
        TxtTitle.Value = notice.title;
        TxtDetail.Value = notice.content;
        // create_time goes through ToDateTime, and only the short time of day is shown, not the
        // date.
        TxtClock.Value = notice.create_time.ToDateTime().ToShortTimeString();
        MsgId.Value = notice.id;
        IsUnRead.Value = notice.is_read == 0 ? true : false;
        BtnCheck.DelOnBtn = () => {
            if (IsUnRead.Value)
            {
                Navigation.Push<UiMsgDetail>(null);
                VmCenter.GetVm<VmMsgDetail>().UpdateMsg(TxtTitle.Value, TxtDetail.Value, "我的消息");
                MonoSingleton<ModelUser>.Instance.AsyncNoticeRead(MsgId.Value, BtnCheck);
                // The local flag and the captured notice's is_read are set as soon as the request
                // starts, so a later click takes the else branch and does not send the request
                // again.
                IsUnRead.Value = false;
                notice.is_read = 1;
            }
            else
            {
                Navigation.Push<UiMsgDetail>(null);
                VmCenter.GetVm<VmMsgDetail>().UpdateMsg(TxtTitle.Value, TxtDetail.Value, "我的消息");
            }
        };
    }

    public override void UpdataAllVm()
    {
        TxtTitle.Update();
        TxtDetail.Update();
    }

}
