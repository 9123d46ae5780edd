/*
 * Row view model for one help question. SetItem copies title and body from a HelpItem. A click
 * shows them on UiMsgDetail under the "客服中心" heading.
 */
using UnityEngine;
using DG.Tweening;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;

public class VmItemQues : VmBase
{
    public VmString TxtQuesTitle = new VmString();
    public VmString TxtQuesBody = new VmString();
    public VmBtn BtnCheck = new VmBtn();
    public VmItemQues()
    {
    }

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        var notice = val as HelpItem;
        TxtQuesTitle.Value = notice.title;
        TxtQuesBody.Value = notice.body;
        BtnCheck.DelOnBtn = () => {
            Debug.Log("帮助中心");
            // The page is pushed before its shared view model is filled, in the same order
            // VmItemMsg uses.
            Navigation.Push<UiMsgDetail>(null);
            VmCenter.GetVm<VmMsgDetail>().UpdateMsg(TxtQuesTitle.Value, TxtQuesBody.Value, "客服中心");
        };
    }
}
